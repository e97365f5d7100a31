/*
 * Queues conference group numbers for three kinds of lookup through the client engine: group
 * lists, group member lists and group attendee lists. Each queue has its own lock, so the three
 * run independently. Only the head of a queue is ever sent: adding to an empty queue sends at
 * once, while later adds wait their turn. After a reply, the caller removes the head and then
 * calls the matching ProcessNext method, which sends the new head and discards any that fail to
 * send.
 */
using System;
using System.Collections.Generic;

namespace CA.DataAccess
{
    public class clsRequestManagerData
    {
        //Req3.5 Sprint 1
        //Optimise Get ConfGrpList
        private object m_LockConfGroup = new object();
        /// <summary>
        /// Separate locks per queue, alongside m_LockConfGroup, so waiting on one kind of request
        /// does not block the other two.
        /// </summary>
        private object m_LockConfGroupMember = new object();
        private object m_LockConfGroupAttendee = new object();
        /// <summary>
        /// Pending group numbers in arrival order. Index 0 is the number sent to the client engine,
        /// and each number is held at most once.
        /// </summary>
        private List<int> m_ConfGroupRequest = new List<int>();
        private List<int> m_ConfGroupMemberRequest = new List<int>();
        private List<int> m_ConfGroupAttendeeRequest = new List<int>();

        //Req3.5 Sprint 1
        //Optimise Get ConfGrpList
        #region Local Method

        public bool AddConfGroupRequest(int GroupNo)
        {
            lock (m_LockConfGroup)
            {
                // Only -1 and 1 to 8 pass. 0, anything below -1 and anything above 8 return false
                // before the queue is touched.
                if (GroupNo == 0 || GroupNo < -1 || GroupNo > 8)
                    return false;

                if (m_ConfGroupRequest.Contains(GroupNo))
                    return false; //already exist no need to add

                m_ConfGroupRequest.Add(GroupNo);
                // A count of 1 means the queue was empty before this add, so nothing is in flight
                // and the number is sent now. Otherwise it waits until ProcessNextConfGroupRequest
                // reaches it.
                if (m_ConfGroupRequest.Count == 1)
                {   //lookup immediately
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetConfGroupList(GroupNo))
                    {   //fail to get conf group list
                        // With a single entry, index 0 is the number just added, so removing it
                        // leaves the queue empty and a later add can retry.
                        m_ConfGroupRequest.RemoveAt(0);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Drops the head after its reply has been handled, and returns false only when the queue
        /// is already empty.
        /// </summary>
        public bool RemoveConfGroupRequest()
        {
            lock (m_LockConfGroup)
            {
                if (m_ConfGroupRequest.Count == 0)
                    return false;

                m_ConfGroupRequest.RemoveAt(0);
                return true;
            }
        }

        /// <summary>
        /// Sends the head and returns true once a send starts. A head that fails to send is dropped
        /// and the next is tried, and false means the queue ran out. The head is not removed here,
        /// so call RemoveConfGroupRequest first or the same number is sent again.
        /// </summary>
        public bool ProcessNextConfGroupRequest()
        {
            lock (m_LockConfGroup)
            {
                while (m_ConfGroupRequest.Count != 0)
                {
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetConfGroupList(
                            m_ConfGroupRequest[0]))
                    {   //fail to get conf group list
                        m_ConfGroupRequest.RemoveAt(0);
                    }
                    else
                    {   //wait for current conf group list return
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Empties the queue without sending anything, after which RemoveConfGroupRequest returns
        /// false.
        /// </summary>
        public void ClearConfGroupRequest()
        {
            lock (m_LockConfGroup)
            {
                m_ConfGroupRequest.Clear();
            }
        }


        /// <summary>
        /// Same range check, duplicate check and send-on-first-entry flow as AddConfGroupRequest,
        /// but on the member queue under its own lock.
        /// </summary>
        public bool AddConfGroupMemberRequest(int GroupNo)
        {
            lock (m_LockConfGroupMember)
            {
                if (GroupNo == 0 || GroupNo < -1 || GroupNo > 8)
                    return false;

                if (m_ConfGroupMemberRequest.Contains(GroupNo))
                    return false; //already exist no need to add

                m_ConfGroupMemberRequest.Add(GroupNo);
                if (m_ConfGroupMemberRequest.Count == 1)
                {   //lookup immediately
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetConfGroupMemberList(GroupNo))
                    {   //fail to get conf group list
                        m_ConfGroupMemberRequest.RemoveAt(0);
                        return false;
                    }
                }
                return true;
            }
        }

        public bool RemoveConfGroupMemberRequest()
        {
            lock (m_LockConfGroupMember)
            {
                if (m_ConfGroupMemberRequest.Count == 0)
                    return false;

                m_ConfGroupMemberRequest.RemoveAt(0);
                return true;
            }
        }

        /// <summary>
        /// Same head-sending loop as ProcessNextConfGroupRequest, applied to member-list requests.
        /// Remove the head first with RemoveConfGroupMemberRequest.
        /// </summary>
        public bool ProcessNextConfGroupMemberRequest()
        {
            lock (m_LockConfGroupMember)
            {
                while (m_ConfGroupMemberRequest.Count != 0)
                {
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetConfGroupMemberList(
                            m_ConfGroupMemberRequest[0]))
                    {   //fail to get conf group list
                        m_ConfGroupMemberRequest.RemoveAt(0);
                    }
                    else
                    {   //wait for current conf group list return
                        return true;
                    }
                }
                return false;
            }
        }

        public void ClearConfGroupMemberRequest()
        {
            lock (m_LockConfGroupMember)
            {
                m_ConfGroupMemberRequest.Clear();
            }
        }

        /// <summary>
        /// Same range check, duplicate check and immediate send of a first entry as the other Add
        /// methods, for attendee lists.
        /// </summary>
        public bool AddConfGroupAttendeeRequest(int GroupNo)
        {
            lock (m_LockConfGroupAttendee)
            {
                if (GroupNo == 0 || GroupNo < -1 || GroupNo > 8)
                    return false;

                if (m_ConfGroupAttendeeRequest.Contains(GroupNo))
                    return false; //already exist no need to add

                m_ConfGroupAttendeeRequest.Add(GroupNo);
                if (m_ConfGroupAttendeeRequest.Count == 1)
                {   //lookup immediately
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetConfGroupAttendeeList(GroupNo))
                    {   //fail to get conf group list
                        m_ConfGroupAttendeeRequest.RemoveAt(0);
                        return false;
                    }
                }
                return true;
            }
        }

        public bool RemoveConfGroupAttendeeRequest()
        {
            lock (m_LockConfGroupAttendee)
            {
                if (m_ConfGroupAttendeeRequest.Count == 0)
                    return false;

                m_ConfGroupAttendeeRequest.RemoveAt(0);
                return true;
            }
        }

        /// <summary>
        /// Sends the next attendee request and drops heads that fail to send. The head stays queued
        /// until RemoveConfGroupAttendeeRequest is called.
        /// </summary>
        public bool ProcessNextConfGroupAttendeeRequest()
        {
            lock (m_LockConfGroupAttendee)
            {
                while (m_ConfGroupAttendeeRequest.Count != 0)
                {
                    if (!ClientEngine.Controller.CClientEngineClientIF.GetConfGroupAttendeeList(
                            m_ConfGroupAttendeeRequest[0]))
                    {   //fail to get conf group list
                        m_ConfGroupAttendeeRequest.RemoveAt(0);
                    }
                    else
                    {   //wait for current conf group list return
                        return true;
                    }
                }
                return false;
            }
        }

        public void ClearConfGroupAttendeeRequest()
        {
            lock (m_LockConfGroupAttendee)
            {
                m_ConfGroupAttendeeRequest.Clear();
            }
        }

        /// <summary>
        /// Clears the three queues one after another, each under its own lock rather than all at
        /// once, so pending numbers are forgotten and the next add to each queue sends at once.
        /// </summary>
        public void LANDisconnected()
        {   //everytime device list is cleared
            ClearConfGroupRequest();
            ClearConfGroupMemberRequest();
            ClearConfGroupAttendeeRequest();
        }



        #endregion Local Method
    }
}
