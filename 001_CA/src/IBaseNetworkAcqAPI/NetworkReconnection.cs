/*
 * Reacquires dropped or failed servers on a single background thread, one server at a time.
 * Enqueue adds a server unless one with the same AscId is still waiting, starts the thread if none
 * is alive, and signals it. Run takes each item, waits out the retry delay for FailRetry, waits
 * until no other association is being acquired, then starts NetworkAcqCtrl and blocks until a
 * success or fail event or 60 s. CDataBuffer.NetworkReconnection is true for exactly that
 * acquisition. TerminateThread stops the loop and wakes every wait.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ClientEngine.DataStructure;
using CA.IBaseNetworkAcqAPI;
using CA.Main;
using CA.Network;
using Components.CCustomItems;
using LoggerIF;

namespace CA.Network_Reconnection
{
    /// <summary>
    /// Connects network servers again after they dropped (Reconnect) or failed (FailRetry): a
    /// background thread takes the queued servers one at a time, waits while another
    /// acquisition runs, waits a while before a retry, and acquires the server again through
    /// NetworkAcqCtrl, whose NetworkSuccess/NetworkFail the screen follows.
    /// </summary>
    public class NetworkReconnection
    {
        /// <summary>
        /// Pause before a failed server is tried again.
        /// </summary>
        private const int RETRY_DELAY_MS = 30000;

        /// <summary>
        /// Created on first access to m_singleton, under m_Lock, so concurrent first callers share
        /// one instance and one event subscription.
        /// </summary>
        private static NetworkReconnection m_this = null;
        private static readonly object m_Lock = new object();

        /// <summary>
        /// Locking this queue also guards m_Thread, so two Enqueue calls cannot both start a
        /// thread.
        /// </summary>
        private readonly Queue<KeyValuePair<CDataStrucServerInfor.OtherCAServersInfo, Cmd>> m_Queue = new Queue<KeyValuePair<CDataStrucServerInfor.OtherCAServersInfo, Cmd>>();
        /// <summary>
        /// Set by Enqueue and TerminateThread; it wakes Run from its idle poll or from the retry
        /// delay.
        /// </summary>
        private readonly AutoResetEvent m_Signal = new AutoResetEvent(false);
        /// <summary>
        /// Set from NetworkAcqCtrl's events; Run waits on it after each Start.
        /// </summary>
        private readonly AutoResetEvent m_ServerDone = new AutoResetEvent(false);
        private Thread m_Thread = null;
        /// <summary>
        /// Written by callers and read by the worker thread, so it is volatile.
        /// </summary>
        private volatile bool m_bStop = false;

        public static NetworkReconnection m_singleton
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_this == null)
                    {
                        m_this = new NetworkReconnection();
                    }
                    return m_this;
                }
            }
        }

        private NetworkReconnection()
        {
            // Success and failure both end the wait in Run; the handlers are never removed, since
            // the instance lives as long as the process.
            NetworkAcqCtrl.m_singleton.NetworkSuccess += new EventHandler<EventArgs<int>>(Server_Done);
            NetworkAcqCtrl.m_singleton.NetworkFail += new EventHandler<EventArgs<int>>(Server_Done);
        }

        private void Server_Done(object sender, EventArgs<int> e)
        {
            m_ServerDone.Set();
        }

        public void Enqueue(int ascId, CDataStrucServerInfor.OtherCAServersInfo serverInfo, Cmd cmd)
        {
            if (serverInfo == null)
            {
                return;
            }
            lock (m_Queue)
            {
                // Only items still waiting are checked, so a server that is being acquired right
                // now can be queued again.
                foreach (KeyValuePair<CDataStrucServerInfor.OtherCAServersInfo, Cmd> queued in m_Queue)
                {
                    if (queued.Key.AscId == ascId)
                    {
                        return;
                    }
                }
                m_Queue.Enqueue(new KeyValuePair<CDataStrucServerInfor.OtherCAServersInfo, Cmd>(serverInfo, cmd));
                // Clears a previous TerminateThread so that queuing after a stop starts the worker
                // again.
                m_bStop = false;
                if (m_Thread == null || !m_Thread.IsAlive)
                {
                    m_Thread = new Thread(new ThreadStart(Run));
                    m_Thread.IsBackground = true;
                    m_Thread.Name = "NetworkReconnection";
                    m_Thread.Start();
                }
            }
            CDebugLog.writeInfo(String.Format("[NetworkReconnection] AssocId:{0} queued for {1}", ascId, cmd));
            m_Signal.Set();
        }

        private void Run()
        {
            while (!m_bStop)
            {
                KeyValuePair<CDataStrucServerInfor.OtherCAServersInfo, Cmd> item;
                lock (m_Queue)
                {
                    if (m_Queue.Count == 0)
                    {
                        // A null key marks an empty queue.
                        item = new KeyValuePair<CDataStrucServerInfor.OtherCAServersInfo, Cmd>(null, Cmd.Connect);
                    }
                    else
                    {
                        item = m_Queue.Dequeue();
                    }
                }
                if (item.Key == null)
                {
                    // Times out after 1 s, so m_bStop is rechecked at least every second.
                    m_Signal.WaitOne(1000);
                    continue;
                }

                // Any signal, such as a new Enqueue, ends the 30 s delay early; the loop leaves
                // only if m_bStop is also set, otherwise the retry proceeds.
                if (item.Value == Cmd.FailRetry && m_Signal.WaitOne(RETRY_DELAY_MS) && m_bStop)
                {
                    break;
                }
                // Another acquisition (login or a flow) goes first.
                while (!m_bStop && (NetworkAcqCtrl.m_singleton.CurrentAscId != 0 || CAcqNetworkFlow.m_singleton.Connect_AssocId != 0))
                {
                    Thread.Sleep(500);
                }
                if (m_bStop)
                {
                    break;
                }

                CDataBuffer.NetworkReconnection = true;
                // Clears a completion left from an earlier acquisition, so the wait below does not
                // return at once.
                m_ServerDone.Reset();
                NetworkAcqCtrl.m_singleton.Start(item.Key.AscId, item.Key);
                // After 60 s without an event the loop moves on regardless of the outcome.
                m_ServerDone.WaitOne(60000);
                CDataBuffer.NetworkReconnection = false;
            }
        }

        public void TerminateThread()
        {
            // The flag is set before the events, so each woken wait sees it; the 500 ms busy loop
            // also checks it.
            m_bStop = true;
            lock (m_Queue)
            {
                m_Queue.Clear();
            }
            m_Signal.Set();
            m_ServerDone.Set();
        }
    }
}
