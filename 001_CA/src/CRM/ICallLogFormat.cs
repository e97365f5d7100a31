using System;
using System.Collections.Generic;

namespace CA.CRM
{
    /// <summary>
    /// A CRM call-log file format: writes the given calls to an open file.
    /// </summary>
    public interface ICallLogFormat : IDisposable
    {
        void WriteCallLog(List<CCallInformation> lstCallInfoTmp, System.IO.FileStream fs);
    }

    /// <summary>
    /// One call for the CRM call log: the caller's number (CLI), the number dialled in (DDI) and
    /// when the call started.
    /// </summary>
    public class CCallInformation
    {
        public string CLI = string.Empty;
        public string DDI = string.Empty;
        public DateTime StartDateTime;
    }
}
