using System.Collections.Concurrent;
using System.Threading;

namespace GlobalData.DataStructure
{
    /// <summary>
    /// A queue that producers push to without waiting; one consumer pops, waiting until an item
    /// is there or the timeout runs out.
    /// </summary>
    public class WaitFreeQueue<T>
    {
        private readonly ConcurrentQueue<T> m_Queue = new ConcurrentQueue<T>();
        private readonly SemaphoreSlim m_Count = new SemaphoreSlim(0);

        public void Push(T item)
        {
            m_Queue.Enqueue(item);
            m_Count.Release();
        }

        /// <summary>
        /// Takes the oldest item, waiting for one as long as needed.
        /// </summary>
        public T Pop()
        {
            T item;
            TryPop(Timeout.Infinite, out item);
            return item;
        }

        /// <summary>
        /// Takes the oldest item; false when none came within the timeout (milliseconds).
        /// </summary>
        public bool TryPop(int millisecondsTimeout, out T item)
        {
            item = default(T);
            if (!m_Count.Wait(millisecondsTimeout))
            {
                return false;
            }
            return m_Queue.TryDequeue(out item);
        }

        public int Count
        {
            get { return m_Queue.Count; }
        }

        public void Clear()
        {
            T item;
            while (m_Count.Wait(0))
            {
                m_Queue.TryDequeue(out item);
            }
        }
    }
}
