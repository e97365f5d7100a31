/*
 * Holds API results per network server association in a single lazily created instance. The outer
 * key is the assocId and the inner key is the API call type, so each association keeps at most one
 * value per API. Add, Get, Clear and ClearAll lock the outer dictionary, and Keys returns a copied
 * list of association ids.
 */
using System;
using System.Collections.Generic;
using LoggerIF;
using CA.DataAccess; 
using CA.Login;

namespace CA.NetworkDataStorage
{
    class CBaseNetworkDataInfo
    {
        /// <summary>
        /// Serves as its own lock object, so it must never be reassigned.
        /// </summary>
        protected Dictionary<int, Dictionary<CstaAPICallType, Object>> NetworkPBXList = new Dictionary<int, Dictionary<CstaAPICallType, object>>();

        private static CBaseNetworkDataInfo m_this = null;

        public static CBaseNetworkDataInfo m_Singleton
        {
            get
            {
                if (m_this == null)
                {
                    // Created on first access and reused by later callers.
                    m_this = new CBaseNetworkDataInfo();
                }
                return m_this;
            }
        }

        /// <summary>
        /// 如果要向缓存中添加新的API，则直接在这里添加
        /// </summary>
        public void Add(int assocId, Object oValue, CstaAPICallType currAPI)
        {
            lock (NetworkPBXList)
            {
                if (!NetworkPBXList.ContainsKey(assocId))
                {
                    NetworkPBXList[assocId] = new Dictionary<CstaAPICallType, object>();
                }
                // A second Add for the same assocId and API replaces the earlier value.
                NetworkPBXList[assocId][currAPI] = oValue;
            }
            // Logged after the lock is released, so logging does not hold other threads waiting.
            CDebugLog.writeInfo(String.Format("[CBaseNetworkDataInfo] -Add {0} information into the Dictionary for Network Server with AssocId: {1}", currAPI.ToString(), assocId.ToString()));
        }

        public Object Get(int assocId, CstaAPICallType currAPI)
        {
            // Stays null when the association or API is missing, which callers cannot tell apart
            // from a stored null value.
            Object oRtn = null;
            lock (NetworkPBXList)
            {
                if (NetworkPBXList.ContainsKey(assocId) && NetworkPBXList[assocId].ContainsKey(currAPI))
                {
                    oRtn = NetworkPBXList[assocId][currAPI];
                }
            }
            return oRtn;
        }

        public void Clear(int assocId)
        {
            lock (NetworkPBXList)
            {
                if (NetworkPBXList.ContainsKey(assocId))
                {
                    // Drops every cached API result for this association at once; an unknown
                    // assocId is ignored but still logged.
                    NetworkPBXList.Remove(assocId);
                }
            }
            CDebugLog.writeInfo(String.Format("[CBaseNetworkDataInfo] -Clear the Network Server with AssocId : {0} data in the Dictionary", assocId.ToString()));
        }

        public void ClearAll()
        {
            lock (NetworkPBXList)
            {
                NetworkPBXList.Clear();
            }
            CDebugLog.writeInfo(String.Format("[CBaseNetworkDataInfo] -Clear the all Network Server data in the Dictionary"));
        }

        public List<int> Keys
        {
            get
            {
                // Returns an empty list, never null, when nothing is cached.
                List<int> lstRtn = new List<int>();
                if ((NetworkPBXList != null) && (NetworkPBXList.Count > 0))
                {
                    lock (NetworkPBXList)
                    {
                        // Copies the ids so callers can iterate while other threads add or clear
                        // entries.
                        lstRtn.AddRange(NetworkPBXList.Keys);
                    }
                }
                return lstRtn;
            }
        }

    }
}
