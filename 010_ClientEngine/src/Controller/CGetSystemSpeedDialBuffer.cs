/*
 * Holds a queue of SReqGetSystemSpeedDial requests and a list collecting SystemSpeedDial results,
 * in one lazily created shared instance. SpeedDialRequest sends only the head of the queue.
 * NextSpeedDial drops the head without sending anything, so callers advance with NextSpeedDial and
 * then call SpeedDialRequest again.
 */
using System.Collections.Generic;

using static ClientEngine.DataStructure.CDataStructGetListMember;
using ClientEngine.APIRequestDataStrucDefine.GetListMember;
using ClientEngine;
using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    public class CGetSystemSpeedDialBuffer
    {
        private static CGetSystemSpeedDialBuffer m_This = null;

        private List<SystemSpeedDial> m_lstSpeedDialCollector;

        private List<SReqGetSystemSpeedDial> m_SpeedDialRequestList;

        public static CGetSystemSpeedDialBuffer GetInstance
        {
            get
            {
                if (m_This == null)
                {
                    m_This = new CGetSystemSpeedDialBuffer();
                }
                return m_This;
            }
        }

        public List<SystemSpeedDial> SystemSpeedDialCollector
        {
            get
            {
                if (m_lstSpeedDialCollector == null)
                {
                    m_lstSpeedDialCollector = new List<SystemSpeedDial>();
                }
                return m_lstSpeedDialCollector;
            }
        }

        public List<SReqGetSystemSpeedDial> SystemSpeedDialRequestList
        {
            get
            {
                if (m_SpeedDialRequestList == null)
                {
                    m_SpeedDialRequestList = new List<SReqGetSystemSpeedDial>();
                }
                return m_SpeedDialRequestList;
            }
        }

        /// <summary>
        /// Clears through the getters, so it creates either list if it does not exist yet.
        /// </summary>
        public void ResetSystemSpeedDialBuffer()
        {
            SystemSpeedDialCollector.Clear();

            SystemSpeedDialRequestList.Clear();
        }

        /// <summary>
        /// Reads the backing field directly, so SystemSpeedDialRequestList must have been accessed
        /// first; an empty queue is left as is.
        /// </summary>
        public void NextSpeedDial()
        {
            if (m_SpeedDialRequestList.Count > 0)
            {
                m_SpeedDialRequestList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Falls back to ReturnSpeedDialCollectionToClient when the queue is empty and when
        /// MakeCSTACall returns false for the head, which stays queued in that case.
        /// </summary>
        public void SpeedDialRequest()
        {
            if (m_SpeedDialRequestList.Count > 0)
            {
                if (!m_SpeedDialRequestList[0].MakeCSTACall())
                {
                    ReturnSpeedDialCollectionToClient();
                }
            }
            else
            {
                ReturnSpeedDialCollectionToClient();
            }
        }

        public void ReturnSpeedDialCollectionToClient()
        {
        }

    }
}
