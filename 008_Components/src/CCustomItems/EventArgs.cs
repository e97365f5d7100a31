using System;

namespace Components.CCustomItems
{
    /// <summary>
    /// Event arguments carrying one value
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        private T m_value1;

        public EventArgs(T value1)
        {
            m_value1 = value1;
        }

        /// <summary>
        /// Exposes the value given at construction; there is no setter, so the args are read-only.
        /// </summary>
        public T Value1
        {
            get { return m_value1; }
        }
    }

    /// <summary>
    /// Event arguments carrying two values
    /// </summary>
    public class EventArgs<T, U> : EventArgs<T>
    {
        private U m_value2;

        /// <summary>
        /// Each larger variant passes the earlier values to its base, so Value1 and Value2 work on
        /// all of them.
        /// </summary>
        public EventArgs(T value1, U value2) : base(value1)
        {
            m_value2 = value2;
        }

        public U Value2
        {
            get { return m_value2; }
        }
    }

    /// <summary>
    /// Event arguments carrying three values
    /// </summary>
    public class EventArgs<T, U, V> : EventArgs<T, U>
    {
        private V m_value3;

        public EventArgs(T value1, U value2, V value3) : base(value1, value2)
        {
            m_value3 = value3;
        }

        public V Value3
        {
            get { return m_value3; }
        }
    }
}
