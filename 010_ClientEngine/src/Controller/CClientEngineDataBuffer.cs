/*
 * Queues per-tenant system speed dial requests, sends them one at a time over CSTA, and passes the
 * collected SystemSpeedDial list to the client callback once the queue runs out or the fail flag
 * is set. All state lives in one lazily created shared instance. Callers fill
 * TenantSpeedDialRequestList and start with AllTenantSpeedDialRequest. They then call
 * DecreaseSpeedDialCounter once per finished request, which pops the head and sends the next.
 * ResetSystemSpeedDialBuffer empties both lists before a new round.
 */
using ClientEngine.APIRequestDataStrucDefine.GetListMember;
using static ClientEngine.DataStructure.CDataStructGetListMember;
using System.Collections.Generic;
using KXCstaAPI;
using ClientEngine;
using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    public class CClientEngineDataBuffer
    {
        private static CClientEngineDataBuffer m_This = null;

        private List<CDataStructGetListMember.SystemSpeedDial> m_lstSpeedDialCollector;

        //Whether (If other server is down SpeedDialRequest() will return collected data)
        private bool m_bIsSpeedDialFail = false;

        // PBX mode flag
        private bool m_bIsPBXMode = false;

        /// <summary>
        /// Request queue; only index 0 is ever sent, and it stays at the head until
        /// DecreaseSpeedDialCounter removes it.
        /// </summary>
        private List<SReqGetSystemSpeedDialWithAllTenant> m_SpeedDialRequestList;

        public static CClientEngineDataBuffer GetInstance
        {
            get
            {
                if (m_This == null)
                {
                    m_This = new CClientEngineDataBuffer();
                }
                return m_This;
            }
        }

        public List<CDataStructGetListMember.SystemSpeedDial> SystemSpeedDialCollector
        {
            get
            {
                if (m_lstSpeedDialCollector == null)
                {
                    m_lstSpeedDialCollector = new List<CDataStructGetListMember.SystemSpeedDial>();
                }
                return m_lstSpeedDialCollector;
            }
        }

        public bool IsPBXMode
        {
            get { return m_bIsPBXMode; }
            set { m_bIsPBXMode = value; }
        }

        public bool IsSpeedDialFail
        {
            get { return m_bIsSpeedDialFail; }
            set { m_bIsSpeedDialFail = value; }
        }

        public void IncreaseSpeedDialCounter()
        {

        }

        /// <summary>
        /// Reads the backing field directly, so TenantSpeedDialRequestList must have been accessed
        /// first. Example: with three queued requests, the third call empties the queue and the
        /// callback receives the collector.
        /// </summary>
        public void DecreaseSpeedDialCounter()
        {
            if (m_SpeedDialRequestList.Count > 0)
            {
                m_SpeedDialRequestList.RemoveAt(0);
            }
            AllTenantSpeedDialRequest();
        }

        /// <summary>
        /// Clears through the getters, so it creates either list if it does not exist yet.
        /// </summary>
        public void ResetSystemSpeedDialBuffer()
        {
            SystemSpeedDialCollector.Clear();

            TenantSpeedDialRequestList.Clear();
        }

        public List<SReqGetSystemSpeedDialWithAllTenant> TenantSpeedDialRequestList
        {
            get
            {
                if (m_SpeedDialRequestList == null)
                {
                    m_SpeedDialRequestList = new List<SReqGetSystemSpeedDialWithAllTenant>();
                }
                return m_SpeedDialRequestList;
            }
        }

        public void AllTenantSpeedDialRequest()
        {
            // A set fail flag skips any remaining requests and returns what has been collected so
            // far.
            if (m_SpeedDialRequestList.Count > 0 && !m_bIsSpeedDialFail)
            {
                m_SpeedDialRequestList[0].MakeCSTACall();
            }
            else
            {
                // With no callback assigned, the collected list is not delivered anywhere.
                if (CClientEngineClientIF.m_GetAllTenantSystemSpeedDialReturn != null)
                {
                    CClientEngineClientIF.m_GetAllTenantSystemSpeedDialReturn(SystemSpeedDialCollector);
                }
            }
        }
    }
}
