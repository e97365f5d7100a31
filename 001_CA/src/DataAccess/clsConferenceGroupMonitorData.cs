using System;
using System.Collections.Generic;

namespace CA.DataAccess
{
    /// <summary>
    /// Who watches the conference groups. The phone system's conference-group monitor is started
    /// for the first watcher (AddMonitor returns true) and stopped after the last one
    /// (RemoveMonitor returns true).
    /// </summary>
    public class clsConferenceGroupMonitorData
    {
        public enum MonitorFrom
        {
            ConferenceManagement,
            CallControlWindow
        }

        private struct MonitorInfo
        {
            public MonitorFrom From;
            public string Key;
        }

        private object m_lockMonitor = new object();
        private List<MonitorInfo> m_Monitors = new List<MonitorInfo>();
        private bool m_IsPBXMonitoring = false;

        /// <summary>
        /// Adds a watcher (Key tells call windows apart; the management window uses an empty key).
        /// True when it is the first one, so the caller starts the monitor.
        /// </summary>
        public bool AddMonitor(MonitorFrom From, string Key)
        {
            lock (m_lockMonitor)
            {
                string k = Key == null ? string.Empty : Key.Trim();
                if (m_Monitors.Exists(e => e.From == From && e.Key == k))
                    return false;

                m_Monitors.Add(new MonitorInfo { From = From, Key = k });
                return m_Monitors.Count == 1;
            }
        }

        /// <summary>
        /// Removes a watcher. True when it was there and was the last one, so the caller stops the
        /// monitor.
        /// </summary>
        public bool RemoveMonitor(MonitorFrom From, string Key)
        {
            lock (m_lockMonitor)
            {
                string k = Key == null ? string.Empty : Key.Trim();
                int i = m_Monitors.FindIndex(e => e.From == From && e.Key == k);
                if (i == -1)
                    return false;

                m_Monitors.RemoveAt(i);
                if (m_Monitors.Count == 0)
                {
                    m_IsPBXMonitoring = false;
                    return true;
                }
                return false;
            }
        }

        public bool IsConfereneManagementMonitoring()
        {
            lock (m_lockMonitor)
            {
                return m_Monitors.Exists(e => e.From == MonitorFrom.ConferenceManagement);
            }
        }

        /// <summary>True while anyone watches the conference groups.</summary>
        public bool IsMonitorStarted
        {
            get
            {
                lock (m_lockMonitor)
                {
                    return m_Monitors.Count > 0;
                }
            }
        }

        /// <summary>Set once the phone system has answered the monitor start.</summary>
        public bool IsPBXMonitoring
        {
            get { lock (m_lockMonitor) { return m_IsPBXMonitoring; } }
            set { lock (m_lockMonitor) { m_IsPBXMonitoring = value; } }
        }

        public void ClearMonitor()
        {
            lock (m_lockMonitor)
            {
                m_Monitors.Clear();
                m_IsPBXMonitoring = false;
            }
        }
    }
}
