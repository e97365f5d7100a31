/*
 * Exports a DataTable as comma-separated text. WriteToCSV first builds the whole table as text in
 * an in-memory StringWriter by calling WriteToStream. It then replaces any file at the path with a
 * new UTF-8 file that holds that text. It returns false if the existing file is read-only or if
 * any step throws. WriteToStream writes an optional header line of column names, then one
 * CRLF-ended line per row, passing each field to WriteItem. WriteItem quotes a field only when
 * asked to or when the field contains a quote, comma, LF or CR.
 */
using System;
using System.Text;
using System.IO;
using System.Data;

namespace Components.CSVParser
{
    /// <summary>
    /// csv 파일 쓰기
    /// </summary>
    public class CSVWriter
    {
        /// <summary>
        /// csv 파일 쓰기
        /// </summary>
        /// <param name="path">파일경로</param>
        /// <param name="table">DataTable</param>
        /// <param name="header">칼럼명 유무</param>
        /// <returns></returns>
        public static bool WriteToCSV(string path, DataTable table, bool header)
        {
            // This stays false unless every step up to the final Close succeeds, and the catch
            // sets it back to false.
            bool bIsWrite = false;
            try
            {
                StringWriter stream = new StringWriter();
                // All formatting happens in memory with quoting only where needed (quoteall
                // false), so the file on disk is touched only after the text is complete.
                WriteToStream(stream, table, header, false);
                FileInfo infofile = new FileInfo(path);

                // A read-only file is left unchanged, and the method returns false without writing
                // a log entry.
                if (infofile.Exists && infofile.IsReadOnly)
                {
                    return false;
                }

                if (infofile.Exists)
                {
                    // The old file must be deleted first because FileMode.CreateNew throws if the
                    // file still exists; that exception would end in the catch.
                    infofile.Delete();
                }

                // FileShare.None blocks other handles to the file while it is being written.
                StreamWriter file = new StreamWriter(new FileStream(path, FileMode.CreateNew,
                        FileAccess.Write, FileShare.None), System.Text.UTF8Encoding.UTF8);
                file.Write(stream.ToString());
                file.Close();
                bIsWrite = true;
            }
            catch (Exception exx)
            {
                // Failures show up only as this log entry and the false return; the exception is
                // not thrown again.
                LoggerIF.CErrorLog.writeError("[CSVWriter-WriteToCSV]" + exx.Message.ToString());
                bIsWrite = false;
            }
            return bIsWrite;
        }

        /// <summary>
        /// csv 스트림 쓰기
        /// </summary>
        /// <param name="stream">TextWriter</param>
        /// <param name="table">DataTable</param>
        /// <param name="header">칼럼명 유무</param>
        /// <param name="quoteall"></param>
        public static void WriteToStream(TextWriter stream, DataTable table, bool header, bool quoteall)
        {
            // The header line uses the same quoting rules and separators as the data lines.
            if (header)
            {
                for (int colIx = 0; colIx < table.Columns.Count; colIx++)
                {
                    WriteItem(stream, table.Columns[colIx].ColumnName.ToString(), quoteall);
                    if (colIx < table.Columns.Count - 1)
                        stream.Write(',');
                    else
                        stream.Write("\r\n");
                }
            }

            // Cells are turned into text with ToString, so a DBNull cell becomes an empty field;
            // with zero columns no line breaks are written at all.
            foreach (DataRow srcRow in table.Rows)
            {
                for (int colIx = 0; colIx < table.Columns.Count; colIx++)
                {
                    WriteItem(stream, srcRow[colIx].ToString(), quoteall);
                    if (colIx < table.Columns.Count - 1)
                        stream.Write(',');
                    else
                        stream.Write("\r\n");
                }
            }
        }

        /// <summary>
        /// csv 항목 쓰기
        /// </summary>
        /// <param name="stream">TextWriter</param>
        /// <param name="item">항목</param>
        /// <param name="quoteall"></param>
        private static void WriteItem(TextWriter stream, string item, bool quoteall)
        {
            // A null item writes nothing, so the field is empty between its commas.
            if (item == null)
                return;
            string pItem = item;

            // The field is wrapped in quotes and each inner quote is doubled: a,"b" becomes
            // "a,""b""", while plain abc is written as is unless quoteall is set.
            if (quoteall || pItem.IndexOfAny("\",\x0A\x0D".ToCharArray()) > -1)
                stream.Write("\"" + pItem.Replace("\"", "\"\"") + "\"");
            else
                stream.Write(pItem);
        }
    }
}
