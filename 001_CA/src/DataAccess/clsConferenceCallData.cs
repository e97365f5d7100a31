using System;
using System.Linq;
using System.Collections.Generic;

using ClientEngine.DataStructure;

namespace CA.DataAccess
{
    /// <summary>
    /// A class to store conference call data.
    /// </summary>
    public class clsConferenceCallData
    {
        /// <summary>
        /// One queued call-status event: the event kind paired with the call identifier it belongs
        /// to. It is a value type, so RemoveSequenceInfo hands the caller a copy.
        /// </summary>
        public struct SequenceInfo
        {
            public CDataStrucCallStatusEvent.CallStatusEvent EventType;
            public string CallID;
            public SequenceInfo(CDataStrucCallStatusEvent.CallStatusEvent eventType, string callID)
            {
                EventType = eventType;
                CallID = callID;
            }
        }

        //*** Variables ***
        private object m_lockConfQueue = new object();
        /// <summary>
        /// Each list has its own lock, so call identifiers, the event queue and the request numbers
        /// can be updated at the same time from different threads. No method holds two locks at
        /// once.
        /// </summary>
        private object m_lockCallID = new object();
        private object m_lockClearConnReqID = new object();
        private List<string> m_CallIDList = new List<string>();
        private string m_HangupCallIDWithNoMemberAnswer = string.Empty;
        private List<SequenceInfo> m_ConfSequence = new List<SequenceInfo>();
        private List<int> m_ConfClearConnectionReqID = new List<int>();


        //*** Public functions ***
        /// <summary>
        /// A function to add a specific call identification into a call identification list.
        /// </summary>
        /// <param name="CallID">
        /// A specific call identification to be added.
        /// </param>
        /// <returns>
        /// True if the call identification was added successfully.
        /// False if the call identification was already existed in the list.
        /// </returns>
        public Boolean AddCallID(string CallID)
        {
            lock (m_lockCallID)
            {
                // CallID is trimmed before every check and store, so " 12 " and "12" count as the
                // same call. A null CallID throws a NullReferenceException here instead of
                // returning false.
                if (String.IsNullOrEmpty(CallID.Trim()))
                    return false;

                // Duplicates are refused, so each call appears at most once and Remove below takes
                // out the only copy.
                if (m_CallIDList.Contains(CallID.Trim()))
                    return false;

                //*** Add the call identification into the call identification list ***
                m_CallIDList.Add(CallID.Trim());
                return true;
            }
        }

        /// <summary>
        /// A function to determine if a specific call identification exists in the call identification list or not.
        /// </summary>
        /// <param name="CallID">
        /// A specific call identification to be searched.
        /// </param>
        /// <returns>
        /// True if the call identification exists in the call identification list.
        /// False if the call identification doesn't exist in the call identification list.
        /// </returns>
        public Boolean IsCallIDExist(string CallID)
        {
            lock (m_lockCallID)
            {
                if (String.IsNullOrEmpty(CallID.Trim()))
                    return false;

                if (m_CallIDList.Contains(CallID.Trim()))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A function to remove a specific call identification from the call identification list.
        /// </summary>
        /// <param name="CallID">
        /// A specific call identification to be removed.
        /// </param>
        /// <returns>
        /// True if the call identification was removed successfully.
        /// False if the call identification didn't exist in the call identification list.
        /// </returns>
        public Boolean RemoveCallID(string CallID)
        {
            lock (m_lockCallID)
            {
                if (String.IsNullOrEmpty(CallID.Trim()))
                    return false;

                if (m_CallIDList.Contains(CallID.Trim()))
                {
                    m_CallIDList.Remove(CallID.Trim());
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A function to clear the call identification list.
        /// </summary>
        /// <returns>
        /// True if the call identification list was cleared successfully.
        /// </returns>
        public Boolean ClearCallID()
        {
            lock (m_lockCallID)
            {
                m_CallIDList.Clear();
                return true;
            }
        }

        /// <summary>
        /// A function to get the number of the call identifications in the call identification list.
        /// </summary>
        /// <returns>
        /// The number of the call identifications in the call identification list.
        /// </returns>
        public int CallIDCount()
        {
            lock (m_lockCallID)
            {
                return m_CallIDList.Count;
            }
        }

        /// <summary>
        /// Get or set the call identification of the outgoing conference call that the conference call members didn't answer.
        /// </summary>
        public string HangupCallIDWithNoMemberAnswer
        {
            // This value is read and written without any of the locks, unlike the lists.
            set { m_HangupCallIDWithNoMemberAnswer = value; }
            get { return m_HangupCallIDWithNoMemberAnswer; }
        }

        /// <summary>
        /// A function to clear the conference calling data when the LAN interface is disconnected.
        /// </summary>
        public void LANDisconnected()
        {
            // ClearCallID takes its own lock, but the two queues below are cleared without
            // m_lockConfQueue or m_lockClearConnReqID. This call also leaves
            // HangupCallIDWithNoMemberAnswer as it is.
            ClearCallID();
            m_ConfSequence.Clear();
            m_ConfClearConnectionReqID.Clear();
        }


        /// <summary>
        /// A function to add a conference call sequence information.
        /// </summary>
        /// <param name="EventType">The call status event type.</param>
        /// <param name="CallID">The call identification of the event.</param>
        public void AddSequenceInfo(CDataStrucCallStatusEvent.CallStatusEvent EventType, string CallID)
        {
            lock (m_lockConfQueue)
            {
                m_ConfSequence.Add(new SequenceInfo(EventType, CallID));
            }
        }

        /// <summary>
        /// Takes the oldest queued entry whose CallID matches exactly, with no trimming, so later
        /// events for the same call stay queued in arrival order. Returns false and leaves info
        /// untouched when nothing matches or the queue is empty.
        /// </summary>
        public bool RemoveSequenceInfo(string CallID, ref SequenceInfo info)
        {
            lock (m_lockConfQueue)
            {
                if (m_ConfSequence.Count == 0) return false;

                foreach (SequenceInfo seqInfo in m_ConfSequence)
                {
                    // A queued entry with a null CallID makes this throw a NullReferenceException,
                    // because AddSequenceInfo stores CallID as given.
                    if (seqInfo.CallID.Equals(CallID))
                    {
                        info = seqInfo;
                        // Removing inside the foreach is allowed only because the next line
                        // returns before the enumerator moves on. Remove takes out the first equal
                        // struct, which is the one just found, since earlier entries did not match
                        // on CallID.
                        m_ConfSequence.Remove(seqInfo);
                        return true;
                    }                    
                }
                return false;
            }
        }

        /// <summary>
        /// True if any queued entry, in any position, is an Originated event, not only the oldest
        /// one.
        /// </summary>
        public bool IsSequenceInfoForOriginatedEventQueuing()
        {
            lock (m_lockConfQueue)
            {
                if (m_ConfSequence.Count == 0) return false;

                foreach (SequenceInfo seqInfo in m_ConfSequence)
                {
                    if (seqInfo.EventType == CDataStrucCallStatusEvent.CallStatusEvent.Originated)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsSequenceInfoEmpty()
        {
            lock (m_lockConfQueue)
            {
                if (m_ConfSequence.Count == 0) return true;

                return false;
            }
        }

        /// <summary>
        /// Request numbers are kept unique. Adding a number that is already present returns false
        /// and changes nothing.
        /// </summary>
        public bool AddClearConnectionReqID(int ReqID)
        {
            lock (m_lockClearConnReqID)
            {
                if (m_ConfClearConnectionReqID.Contains(ReqID)) return false;

                m_ConfClearConnectionReqID.Add(ReqID);
                return true;
            }
        }

        public bool RemoveClearConnectionReqID(int ReqID)
        {
            lock (m_lockClearConnReqID)
            {
                if (!m_ConfClearConnectionReqID.Contains(ReqID)) return false;

                // The Contains check holds the same lock, so Remove succeeds here and the result
                // is true.
                return m_ConfClearConnectionReqID.Remove(ReqID);
            }
        }
    }
}
