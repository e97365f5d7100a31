using System;
using System.Collections.Generic;
using System.IO;
using CA.CRM;

namespace CA.CallControl
{
    /// <summary>
    /// The CRM call-status file: CaCallStatus.dat in the macro folder lists the calls ringing
    /// or talking now (caller, dialled number, start), in the chosen CSV or XML format, so that
    /// a macro of another program can read them. The file is written again on each change.
    /// </summary>
    public class CACallLog
    {
        /// <summary>Name of the file in the macro folder (the options test that it can be written).</summary>
        public const string CALL_LOG_FILE = "CaCallStatus.dat";

        private readonly string m_strFilePath;
        private readonly ICallLogFormat m_Format;
        private readonly Dictionary<string, CCallInformation> m_dicCalls = new Dictionary<string, CCallInformation>();
        private readonly List<string> m_lstCallOrder = new List<string>();
        /// <summary>Write errors kept to be shown; CloseMessages forgets them.</summary>
        private readonly List<string> m_lstMessages = new List<string>();

        public CACallLog(string strFolder, ICallLogFormat format)
        {
            this.m_strFilePath = Path.Combine(strFolder, CALL_LOG_FILE);
            this.m_Format = format;
        }

        /// <summary>Lists a call (or updates it).</summary>
        public void AddCall(string strCallID, string strCLI, string strDDI)
        {
            lock (m_dicCalls)
            {
                if (!m_dicCalls.ContainsKey(strCallID))
                    m_lstCallOrder.Add(strCallID);
                m_dicCalls[strCallID] = new CCallInformation { CLI = strCLI, DDI = strDDI, StartDateTime = DateTime.Now };
            }
        }

        /// <summary>Removes a call from the list; true when it was listed.</summary>
        public bool RemoveCallID(string strCallID)
        {
            lock (m_dicCalls)
            {
                if (string.IsNullOrEmpty(strCallID) || !m_dicCalls.Remove(strCallID))
                    return false;
                m_lstCallOrder.Remove(strCallID);
                return true;
            }
        }

        /// <summary>Writes the listed calls to the file.</summary>
        public void updateCallLog()
        {
            List<CCallInformation> lstCalls = new List<CCallInformation>();
            lock (m_dicCalls)
            {
                foreach (string strCallID in m_lstCallOrder)
                    lstCalls.Add(m_dicCalls[strCallID]);
            }
            try
            {
                using (FileStream fs = new FileStream(m_strFilePath, FileMode.Create, FileAccess.Write))
                {
                    m_Format.WriteCallLog(lstCalls, fs);
                }
            }
            catch (Exception ex)
            {
                lock (m_lstMessages)
                {
                    m_lstMessages.Add(ex.Message);
                }
                LoggerIF.CErrorLog.writeError("[CACallLog - updateCallLog] " + ex.Message);
            }
        }

        /// <summary>Deletes the file; bForget also forgets the listed calls.</summary>
        public void DeleteCallLogFile(bool bForget)
        {
            if (bForget)
            {
                lock (m_dicCalls)
                {
                    m_dicCalls.Clear();
                    m_lstCallOrder.Clear();
                }
            }
            try
            {
                if (File.Exists(m_strFilePath))
                    File.Delete(m_strFilePath);
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CACallLog - DeleteCallLogFile] " + ex.Message);
            }
        }

        /// <summary>Forgets the write errors kept for display.</summary>
        public void CloseMessages()
        {
            lock (m_lstMessages)
            {
                m_lstMessages.Clear();
            }
        }
    }
}
