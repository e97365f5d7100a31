using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using CA.IBaseNetworkAcqAPI;
using CA.Main;
using CA.NetworkDataStorage;
using Components.CCustomItems;
using LoggerIF;

namespace CA.Network
{
    /// <summary>
    /// Acquires one network (other CA) server at a time: logs in to it, checks it is not the own
    /// server, then fetches its licence, common contacts, departments, voice-mail groups and
    /// feature numbers into CBaseNetworkDataInfo. Each step is an IBasePBXAcqAPICall; its reply
    /// comes back through CAcqInfoFrmNetwork with its request id. NetworkSuccess or NetworkFail
    /// (with the server's AscId) ends the server; NetworkConflict reports the own server found
    /// again.
    /// </summary>
    public class NetworkAcqCtrl
    {
        private static NetworkAcqCtrl m_this = null;
        private static readonly object m_Lock = new object();

        private readonly Dictionary<int, IBasePBXAcqAPICall> m_ActiveReq = new Dictionary<int, IBasePBXAcqAPICall>();
        private readonly Queue<IBasePBXAcqAPICall> m_Steps = new Queue<IBasePBXAcqAPICall>();
        private int m_CurrentAscId = 0;

        public event EventHandler<EventArgs<int>> NetworkFail;
        public event EventHandler<EventArgs<int>> NetworkSuccess;
        public event EventHandler NetworkConflict;

        public static NetworkAcqCtrl m_singleton
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_this == null)
                    {
                        m_this = new NetworkAcqCtrl();
                    }
                    return m_this;
                }
            }
        }

        /// <summary>
        /// The AscId of the server being acquired; 0 when none.
        /// </summary>
        public int CurrentAscId
        {
            get { return m_CurrentAscId; }
        }

        /// <summary>
        /// Starts the acquisition of one server; its earlier data is dropped first.
        /// </summary>
        public void Start(int ascId, CDataStrucServerInfor.OtherCAServersInfo serverInfo)
        {
            lock (m_Steps)
            {
                Stop();
                m_CurrentAscId = ascId;
                CDataBuffer.boIsNetworkAcq = true;
                CBaseNetworkDataInfo.m_Singleton.Clear(ascId);
                m_Steps.Enqueue(new NetworkCAServerLogin(ascId, serverInfo, m_ActiveReq));
                m_Steps.Enqueue(new NetworkServerID(ascId, m_ActiveReq));
                m_Steps.Enqueue(new NetworkLicenseInfo(ascId, m_ActiveReq));
                m_Steps.Enqueue(new NetworkComContactList(ascId, m_ActiveReq));
                m_Steps.Enqueue(new NetworkDepartmentList(ascId, m_ActiveReq));
                m_Steps.Enqueue(new NetworkVMInfo(ascId, m_ActiveReq));
                m_Steps.Enqueue(new NetworkFeatureList(ascId, m_ActiveReq));
            }
            NextStep();
        }

        public void Stop()
        {
            lock (m_Steps)
            {
                m_Steps.Clear();
                lock (m_ActiveReq)
                {
                    m_ActiveReq.Clear();
                }
                m_CurrentAscId = 0;
            }
        }

        public bool IsWaitingFor(int reqId)
        {
            lock (m_ActiveReq)
            {
                return m_ActiveReq.ContainsKey(reqId);
            }
        }

        private void NextStep()
        {
            IBasePBXAcqAPICall step = null;
            int ascId;
            lock (m_Steps)
            {
                ascId = m_CurrentAscId;
                if (m_Steps.Count > 0)
                {
                    step = m_Steps.Dequeue();
                }
            }

            if (step == null)
            {
                Finish(ascId, true);
            }
            else if (!step.Execute())
            {
                Finish(ascId, false);
            }
        }

        /// <summary>
        /// A reply for the request reqId; false when no step waits for it.
        /// </summary>
        public bool PBXDataReply(int reqId, CDataStrucMain.RequestCommonResult reqResult, object rtnData)
        {
            IBasePBXAcqAPICall step;
            lock (m_ActiveReq)
            {
                if (!m_ActiveReq.TryGetValue(reqId, out step))
                {
                    return false;
                }
                m_ActiveReq.Remove(reqId);
            }

            ResultType result = step.PBXDataReply(rtnData);
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] {0} reply {1} - {2}, AssocId:{3}", step.GetType().Name, reqResult, result, step.AssocId));
            if (result == ResultType.CSTA_OK)
            {
                NextStep();
            }
            else if (result == ResultType.CSTA_NG)
            {
                NetworkServerID idStep = step as NetworkServerID;
                if (idStep != null && idStep.bIsConflict)
                {
                    Stop();
                    CDataBuffer.boIsNetworkAcq = false;
                    if (NetworkConflict != null)
                    {
                        NetworkConflict(this, EventArgs.Empty);
                    }
                    Finish(step.AssocId, false);
                }
                else
                {
                    Finish(step.AssocId, false);
                }
            }
            return true;
        }

        /// <summary>
        /// An API error during the acquisition fails the server being acquired.
        /// </summary>
        public void AcquisitionFail()
        {
            int ascId = m_CurrentAscId;
            if (ascId != 0)
            {
                Finish(ascId, false);
            }
        }

        private void Finish(int ascId, bool bSuccess)
        {
            Stop();
            CDataBuffer.boIsNetworkAcq = false;
            CDebugLog.writeInfo(String.Format("[MulPBXAcq] Network server AssocId:{0} {1}", ascId, bSuccess ? "acquired" : "failed"));
            EventHandler<EventArgs<int>> handler = bSuccess ? NetworkSuccess : NetworkFail;
            if (handler != null)
            {
                handler(this, new EventArgs<int>(ascId));
            }
        }
    }

    /// <summary>
    /// The queue of network servers to connect after login: Connect acquires them one after the
    /// other through NetworkAcqCtrl and raises NetworkSuccess when the queue is done (servers
    /// that failed are left to the reconnection). Connect_AssocId is the server being connected.
    /// </summary>
    public class CAcqNetworkFlow
    {
        private static CAcqNetworkFlow m_this = null;
        private static readonly object m_Lock = new object();

        private readonly Queue<KeyValuePair<int, CDataStrucServerInfor.OtherCAServersInfo>> m_Queue = new Queue<KeyValuePair<int, CDataStrucServerInfor.OtherCAServersInfo>>();
        private int m_ConnectAssocId = 0;

        public event EventHandler NetworkSuccess;
        public event EventHandler NetworkConflict;

        public static CAcqNetworkFlow m_singleton
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_this == null)
                    {
                        m_this = new CAcqNetworkFlow();
                    }
                    return m_this;
                }
            }
        }

        private CAcqNetworkFlow()
        {
            NetworkAcqCtrl.m_singleton.NetworkSuccess += new EventHandler<EventArgs<int>>(Server_Done);
            NetworkAcqCtrl.m_singleton.NetworkFail += new EventHandler<EventArgs<int>>(Server_Done);
            NetworkAcqCtrl.m_singleton.NetworkConflict += new EventHandler(Server_Conflict);
        }

        public int Connect_AssocId
        {
            get { return m_ConnectAssocId; }
        }

        public int QueueCount
        {
            get
            {
                lock (m_Queue)
                {
                    return m_Queue.Count;
                }
            }
        }

        public void Enqueue(int ascId, CDataStrucServerInfor.OtherCAServersInfo serverInfo)
        {
            lock (m_Queue)
            {
                m_Queue.Enqueue(new KeyValuePair<int, CDataStrucServerInfor.OtherCAServersInfo>(ascId, serverInfo));
            }
        }

        /// <summary>
        /// Starts the next queued server, or reports the queue done.
        /// </summary>
        public void Connect()
        {
            KeyValuePair<int, CDataStrucServerInfor.OtherCAServersInfo> next;
            lock (m_Queue)
            {
                if (m_Queue.Count == 0)
                {
                    m_ConnectAssocId = 0;
                    next = new KeyValuePair<int, CDataStrucServerInfor.OtherCAServersInfo>(0, null);
                }
                else
                {
                    next = m_Queue.Dequeue();
                    m_ConnectAssocId = next.Key;
                }
            }

            if (next.Value == null)
            {
                if (NetworkSuccess != null)
                {
                    NetworkSuccess(this, EventArgs.Empty);
                }
            }
            else
            {
                NetworkAcqCtrl.m_singleton.Start(next.Key, next.Value);
            }
        }

        private void Server_Done(object sender, EventArgs<int> e)
        {
            // Only the servers this flow started move it on; reconnections run on their own.
            if (e.Value1 != m_ConnectAssocId || m_ConnectAssocId == 0)
            {
                return;
            }
            CA.Login.CAcqInfoFrmPBX.GetInstance.NotifyAcqProgress();
            Connect();
        }

        private void Server_Conflict(object sender, EventArgs e)
        {
            if (m_ConnectAssocId != 0 && NetworkConflict != null)
            {
                NetworkConflict(this, e);
            }
        }

        public void TerminateThread()
        {
            lock (m_Queue)
            {
                m_Queue.Clear();
                m_ConnectAssocId = 0;
            }
            NetworkAcqCtrl.m_singleton.Stop();
        }
    }
}
