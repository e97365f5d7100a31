/*
 * Turns a list of call records into an indented XML document and writes it as ASCII to a file
 * stream that the caller supplies. A CRM root element holds one CallRecord per call, each with
 * CallerID, DDI, Date and Time child elements. Any failure, including on the empty-list path, is
 * logged with the method name and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Xml;

namespace CA.CRM
{
    public class CCallLogFormat_XML : ICallLogFormat
    {
        private string strDateFormat = "dd/MM/yyyy";
        private string strTimeFormat = "HH:mm:ss";

        ~CCallLogFormat_XML()
        {
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Writes all given call records to the stream as an XML document.
        /// </summary>
        /// <param name="lstCallInfoTmp"></param>
        /// <param name="fs"></param>
        public void WriteCallLog(List<CCallInformation> lstCallInfoTmp, System.IO.FileStream fs)
        {
            try
            {
                string strTemp = string.Empty;
                // With no records nothing is written, so the stream gets no root element and holds
                // no XML document.
                if (lstCallInfoTmp.Count == 0)
                {
                    fs.Write(System.Text.Encoding.ASCII.GetBytes(strTemp), 0, System.Text.Encoding.ASCII.GetByteCount(strTemp));
                    return;
                }

                // WriteStartDocument is never called, so no XML declaration comes before the root
                // element.
                System.Xml.XmlTextWriter xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.ASCII);
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.Indentation = 4;

                xmlWriter.WriteStartElement("CRM");
                foreach (CCallInformation singleCallInfo in lstCallInfoTmp)
                {
                    xmlWriter.WriteStartElement("CallRecord");

                    xmlWriter.WriteStartElement("CallerID");
                    xmlWriter.WriteString(singleCallInfo.CLI);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("DDI");
                    xmlWriter.WriteString(singleCallInfo.DDI);
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("Date");
                    xmlWriter.WriteString(singleCallInfo.StartDateTime.ToString(strDateFormat));
                    xmlWriter.WriteEndElement();

                    xmlWriter.WriteStartElement("Time");
                    xmlWriter.WriteString(singleCallInfo.StartDateTime.ToString(strTimeFormat));
                    xmlWriter.WriteEndElement();

                    // This closes CallRecord. Each WriteEndElement must pair with a
                    // WriteStartElement above it, or the nesting shifts.
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
                // Flush pushes buffered output into fs. The writer is not closed, because closing
                // an XmlTextWriter also closes its underlying stream, and this keeps fs open for
                // the caller.
                xmlWriter.Flush();
                xmlWriter = null;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CCallLogFormat_XML.WriteCallLog] " + ex.Message);
                throw;
            }
        }
    }
}
