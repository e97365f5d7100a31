/*
 * Keeps, for each server id (ascId), a Hashtable of PBX device mappings built from extension or
 * trunk group members, in one lazily created shared instance. Registration merges into the
 * server's existing table, and GetExtensionCollector returns that live table. ClearPBXMonitorList
 * drops one server's table or, for ownServer, all of them.
 */
using static ClientEngine.DataStructure.CDataStructGetListMember;
using ClientEngine.DataStructure;
using System.Collections;
using System.Collections.Generic;

namespace ClientEngine.Controller
{
    class PBXExtensionNumberCollector
    {
        private static PBXExtensionNumberCollector m_this;
        /// <summary>
        /// Scratch reference used only during a RegisterPBXExtension call; it is set back to null
        /// before each call returns.
        /// </summary>
        private Hashtable m_HTExtCollector;

        private Dictionary<int, Hashtable> m_dictionary;

        public PBXExtensionNumberCollector()
        {
            m_dictionary = new Dictionary<int, Hashtable>();
        }

        public static PBXExtensionNumberCollector GetInstance
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new PBXExtensionNumberCollector();
                }
                return m_this;
            }
        }

        /// <summary>
        /// Returns the stored table itself, so callers see later registrations; an unknown ascId
        /// yields null.
        /// </summary>
        public Hashtable GetExtensionCollector(int ascId)
        {
            if (m_dictionary.ContainsKey(ascId))
            {
                return m_dictionary[ascId];
            }

            return null;
        }

        public void RegisterPBXExtension(List<ExtensionGroupMember> listExtDev, int ascId)
        {
            if (m_dictionary.ContainsKey(ascId))
            {
                m_HTExtCollector = m_dictionary[ascId];
            }
            else
            {
                m_HTExtCollector = new Hashtable();
            }

            foreach (ExtensionGroupMember newExt in listExtDev)
            {
                // Existing keys are overwritten instead of added, since Hashtable.Add would throw
                // on a duplicate; the last member with a given deviceNo wins.
                if (!m_HTExtCollector.ContainsKey(newExt.deviceNo))
                {
                    m_HTExtCollector.Add(newExt.deviceNo, newExt.deviceNumber);
                }
                else
                {
                    m_HTExtCollector[newExt.deviceNo] = newExt.deviceNumber;
                }
            }

            // The indexer stores a newly created table and leaves an existing one in place.
            m_dictionary[ascId] = m_HTExtCollector;
            m_HTExtCollector = null;
        }

        public void RegisterPBXExtension(Dictionary<string, ExtensionGroupMember> listExtDev, int ascId)
        {
            if (m_dictionary.ContainsKey(ascId))
            {
                m_HTExtCollector = m_dictionary[ascId];
            }
            else
            {
                m_HTExtCollector = new Hashtable();
            }

            // Only the dictionary's values are used; its string keys play no part.
            foreach (ExtensionGroupMember newExt in listExtDev.Values)
            {
                if (!m_HTExtCollector.ContainsKey(newExt.deviceNo))
                {
                    m_HTExtCollector.Add(newExt.deviceNo, newExt.deviceNumber);
                }
                else
                {
                    m_HTExtCollector[newExt.deviceNo] = newExt.deviceNumber;
                }
            }

            m_dictionary[ascId] = m_HTExtCollector;
            m_HTExtCollector = null;
        }

        public void RegisterPBXExtension(List<TrunkGroupMember> trunkList, int ascId)
        {
            if (m_dictionary.ContainsKey(ascId))
            {
                m_HTExtCollector = m_dictionary[ascId];
            }
            else
            {
                m_HTExtCollector = new Hashtable();
            }

            foreach (TrunkGroupMember newTrunk in trunkList)
            {
                // Trunks are keyed by deviceNumber with coNo as the value, unlike the extension
                // overloads, which key by deviceNo; both kinds go into the same per-server table.
                if (!m_HTExtCollector.ContainsKey(newTrunk.deviceNumber))
                {
                    m_HTExtCollector.Add(newTrunk.deviceNumber, newTrunk.coNo);
                }
                else
                {
                    m_HTExtCollector[newTrunk.deviceNumber] = newTrunk.coNo;
                }
            }

            m_dictionary[ascId] = m_HTExtCollector;
            m_HTExtCollector = null;
        }

        public void ClearPBXMonitorList(int ascId)
        {
            // ownServer wipes every server's table; any other id removes only that entry, and
            // Dictionary.Remove ignores ids that are not present.
            if (ascId == CDataStrucServerInfor.serverType.ownServer)
            {
                if (m_dictionary != null)
                {
                    m_dictionary.Clear();
                }
            }
            else
            {
                m_dictionary.Remove(ascId);
            }
        }

    }
}
