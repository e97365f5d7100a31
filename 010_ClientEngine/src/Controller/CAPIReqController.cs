using System.Collections.Generic;
using ClientEngine.APIRequestDataStrucDefine;

namespace ClientEngine.Controller
{
    /// <summary>
    /// First-in first-out queue of requests that go to the phone system one at a time. A queued
    /// request is sent when nothing is waiting; each answered request (CRequestIdController.
    /// RemoveFunctionID) lets the next one go.
    /// </summary>
    class CAPIReqController
    {
        private static CAPIReqController m_This = null;
        private static object m_Lock = new object();

        private Queue<IBaseReqInterface> m_APIQueue = new Queue<IBaseReqInterface>();

        // True while a request taken from the queue is waiting for its answer.
        private bool m_bIsWaiting = false;

        public static CAPIReqController GetInstance
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_This == null)
                    {
                        m_This = new CAPIReqController();
                    }
                    return m_This;
                }
            }
        }

        public void RegisterAPIQueue(IBaseReqInterface request)
        {
            lock (m_Lock)
            {
                m_APIQueue.Enqueue(request);
                if (m_bIsWaiting)
                {
                    return;
                }
                m_bIsWaiting = true;
            }
            SendNextRequest();
        }

        public void NextAPICall()
        {
            lock (m_Lock)
            {
                m_bIsWaiting = m_APIQueue.Count > 0;
                if (!m_bIsWaiting)
                {
                    return;
                }
            }
            SendNextRequest();
        }

        public void ClearAPIQueue()
        {
            lock (m_Lock)
            {
                m_APIQueue.Clear();
                m_bIsWaiting = false;
            }
        }

        /// <summary>
        /// Sends the head of the queue. A request that cannot be sent releases its id, which
        /// moves the queue on by itself.
        /// </summary>
        private void SendNextRequest()
        {
            IBaseReqInterface request;
            lock (m_Lock)
            {
                if (m_APIQueue.Count == 0)
                {
                    m_bIsWaiting = false;
                    return;
                }
                request = m_APIQueue.Dequeue();
            }
            LoggerIF.CEngineLog.writeInfo("[CAPIReqController][SendNextRequest] " + request.GetType().Name);
            request.MakeCSTACall();
        }
    }
}
