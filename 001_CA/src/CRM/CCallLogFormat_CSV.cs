/*
 * Turns a list of call records into CSV text and writes it as ASCII to a file stream that the
 * caller supplies. Each call becomes one line holding caller ID, DDI, start date and start time,
 * separated by commas. The whole text is built in memory, then written in one Write call and
 * flushed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;

namespace CA.CRM
{
    public class CCallLogFormat_CSV : ICallLogFormat
    {
        private String strCSVLineBreak = "\r\n";
        private String strCSVSeperator = ",";
        private String strDateFormat = "dd/MM/yyyy";
        private String strTimeFormat = "HH:mm:ss";

        ~CCallLogFormat_CSV()
        {
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Writes all given call records to the stream as comma-separated lines.
        /// </summary>
        /// <param name="lstCallInfoTmp"></param>
        /// <param name="fs"></param>
        public void WriteCallLog(List<CCallInformation> lstCallInfoTmp, System.IO.FileStream fs)
        {
            string strTemp = string.Empty;
            // An empty list writes zero bytes and returns without flushing. This write sits
            // outside the try block, so a failure here is not logged.
            if (lstCallInfoTmp.Count == 0)
            {
                fs.Write(System.Text.Encoding.ASCII.GetBytes(strTemp), 0, System.Text.Encoding.ASCII.GetByteCount(strTemp));
                return;
            }

            foreach (CCallInformation singleCallInfo in lstCallInfoTmp)
            {
                strTemp = strTemp + singleCallInfo.CLI;
                strTemp = strTemp + strCSVSeperator;

                strTemp = strTemp + singleCallInfo.DDI;
                strTemp = strTemp + strCSVSeperator;

                // Day comes before month, and the current culture's date separator replaces the
                // '/' in the format.
                strTemp = strTemp + singleCallInfo.StartDateTime.ToString(strDateFormat);
                strTemp = strTemp + strCSVSeperator;

                strTemp = strTemp + singleCallInfo.StartDateTime.ToString(strTimeFormat);
                strTemp = strTemp + strCSVLineBreak;
            }

            // Write failures are logged and then rethrown so the caller knows the save failed.
            try
            {
                // ASCII encoding turns every non-ASCII character in CLI or DDI into '?'.
                fs.Write(System.Text.Encoding.ASCII.GetBytes(strTemp), 0, System.Text.Encoding.ASCII.GetByteCount(strTemp));
                fs.Flush();
            }
            catch(Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallLogFormat_CSV.WriteCallLog] " + ex.Message);
                // The bare throw rethrows the original exception with its stack trace, so the
                // caller sees the real cause after it is logged.
                throw;
            }
        }
    }
}
