/*
 * Keeps a list of conference users and lets callers add, remove, look up, count and clear members,
 * change a member's selected phone, and compare selected extensions with another list. Every
 * method works under the same lock object, so callers on different threads touch the list one at a
 * time.
 */
using System;
using CA.DataStructure;

namespace CA.DataAccess
{
    public class clsConferenceSettingData
    {
        /// <summary>
        /// Single lock taken by every method, so no two calls work on the member list at once.
        /// </summary>
        private object m_lockConfSetting = new object();
        private clsConferenceUsers m_ConfSettingMembers = new clsConferenceUsers();

        #region Local Method

        public bool IsMemberExist(CA.DataStructure.clsConferenceUser User)
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                return m_ConfSettingMembers.IsMemberExist(User);
            }  // End of lock
        }

        public bool IsMemberExist(string SelectedExt)
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                return m_ConfSettingMembers.IsMemberExist(SelectedExt);
            }  // End of lock
        }

        public int TotalMember()
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                return m_ConfSettingMembers.Count;
            }  // End of lock
        }

        public void AddMember(CA.DataStructure.clsConferenceUser User)
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                m_ConfSettingMembers.Add(User);
            }  // End of lock
        }

        /// <summary>
        /// Compares the selected extension of each member with the user at the same position in
        /// Users. Returns true at the first difference, and false when all positions match or there
        /// are no members. Only as many positions as this list holds are checked.
        /// </summary>
        public bool IsMemberDiffLocation(clsConferenceUsers Users)
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                for (int i = 0; i < m_ConfSettingMembers.Count; i++)
                {
                    if (!m_ConfSettingMembers[i].GetSelectedExt(false).Equals(Users[i].GetSelectedExt(false)))
                        return true;
                }
                return false;
            }  // End of lock
        }

        public clsConferenceUsers GetMembers()
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                return m_ConfSettingMembers;
            }  // End of lock
        }

        public void ClearMember()
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                m_ConfSettingMembers.Clear();
            }  // End of lock
        }

        public bool RemoveMember(CA.DataStructure.clsConferenceUser User)
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                return m_ConfSettingMembers.RemoveMember(User);
            }  // End of lock
        }

        /// <summary>
        /// Returns false without any change when MemberIndex is past the end. With 3 members, index
        /// 3 fails and index 2 sets the third member's selected extension from SelectedPhoneIndex.
        /// </summary>
        public bool UpdateMemberExtension(int MemberIndex, int SelectedPhoneIndex)
        {
            lock (m_lockConfSetting)
            {   // Lock Start
                if (m_ConfSettingMembers.Count > MemberIndex)
                {
                    m_ConfSettingMembers[MemberIndex].SetSelectedExt(SelectedPhoneIndex);
                    return true;
                }
                else
                {
                    return false;
                }
            }  // End of lock
        }

        #endregion Local Method

    }
}
