using System;

namespace CA.DataStructure
{
    /// <summary>
    /// Tells the main window that a conference window has closed, so the objects it held can be
    /// released.
    /// </summary>
    public class GarbageCollectorEventArgs : EventArgs
    {
        public enum CollectType
        {
            ConferenceManagement,
            ConferenceRoom,
            ConferenceSetting
        }

        public CollectType CollectorType { get; private set; }

        public GarbageCollectorEventArgs(CollectType collectType)
        {
            CollectorType = collectType;
        }
    }

    /// <summary>
    /// Data and notifications shared by the windows (CDataBuffer.m_CommonData).
    /// </summary>
    public class clsCommonData
    {
        public event EventHandler<GarbageCollectorEventArgs> OnGarbageCollector;

        public void TriggerOnGarbageCollector(GarbageCollectorEventArgs.CollectType collectType)
        {
            EventHandler<GarbageCollectorEventArgs> handler = OnGarbageCollector;
            if (handler != null)
            {
                handler(this, new GarbageCollectorEventArgs(collectType));
            }
        }
    }
}
