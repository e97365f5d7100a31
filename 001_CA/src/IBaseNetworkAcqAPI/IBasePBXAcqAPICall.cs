using System;
using System.Collections.Generic;
using LoggerIF;

namespace CA.IBaseNetworkAcqAPI
{
    /// <summary>
    /// Why a network server is (re)connected: the first connection after login, a reconnection
    /// after its link came back, or a retry after its acquisition failed.
    /// </summary>
    public enum Cmd
    {
        Connect,
        Reconnect,
        FailRetry
    }

    /// <summary>
    /// One request of a network (other CA) server's acquisition. Execute registers the step
    /// under its request id in activeReq before the request goes out, so the reply, which
    /// carries that id, finds it; PBXDataReply stores the reply's data.
    /// </summary>
    public abstract class IBasePBXAcqAPICall
    {
        protected int assocId;
        protected int reqId;
        protected Dictionary<int, IBasePBXAcqAPICall> activeReq;

        protected IBasePBXAcqAPICall(int assocId, Dictionary<int, IBasePBXAcqAPICall> activeReq)
        {
            this.assocId = assocId;
            this.activeReq = activeReq;
        }

        public int AssocId
        {
            get { return assocId; }
        }

        public int ReqId
        {
            get { return reqId; }
        }

        protected abstract void UpdateLabel();

        protected abstract int GenerateReqId();

        protected abstract bool APIRequest();

        public abstract ResultType PBXDataReply(object rtnData);

        /// <summary>
        /// Sends the request; false when it could not be sent.
        /// </summary>
        public virtual bool Execute()
        {
            UpdateLabel();
            reqId = GenerateReqId();
            lock (activeReq)
            {
                activeReq[reqId] = this;
            }
            bool bSent = APIRequest();
            if (!bSent)
            {
                lock (activeReq)
                {
                    activeReq.Remove(reqId);
                }
                CErrorLog.writeError(String.Format("[MulPBXAcq] {0} could not be sent - AssocId:{1}", GetType().Name, assocId));
            }
            return bSent;
        }
    }
}
