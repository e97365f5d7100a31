/*
 * Holds the list of conference groups behind one private lock object and offers lookup, add, clear
 * and update operations on it. Each operation takes the lock and hands the work to the group
 * collection, so calls made through this class do not touch the list at the same time. Lookups
 * fill a group object supplied by the caller and report success as a bool. A separate flag records
 * whether a conference is being started; it is a plain field that is read and written without the
 * lock.
 */
namespace CA.DataAccess
{
    /// <summary>
    /// 会议数据类的定义。该类包含会议组信息和顺序流程增加会议中新成员时需要的会议组ID
    /// </summary>
    public class clsConferenceManagementData
    {

        #region 成员变量

        /// <summary>
        /// Guards every access to m_Groups made in this class; being private, it is taken only by
        /// these methods.
        /// </summary>
        private object m_lockConferenceGroups = new object();

        /// <summary>
        /// The collection is created once and is not reassigned in this class, so it stays paired
        /// with the lock for the lifetime of the instance.
        /// </summary>
        private CA.DataStructure.clsConferenceGroups m_Groups = new DataStructure.clsConferenceGroups();

        bool m_IsStartingConference = false;

        #endregion

        #region 初始化类实例

        /// <summary>
        /// 构造函数
        /// </summary>
        public clsConferenceManagementData()
        {            
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 清空所有会议组
        /// </summary>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool ClearAllGroups()
        {
            lock (m_lockConferenceGroups)
            {
                // The collection is emptied while the lock is held; the method always reports
                // true, so its result carries no failure case.
                m_Groups.Clear();
                return true;
            }
        }

        /// <summary>
        /// 根据会议组ID获取会议组对象
        /// </summary>
        /// <param name="GroupID">会议组ID</param>
        /// <param name="info">返回的会议组对象</param>
        /// <returns>成功是返回TRUE，否则返回FALSE</returns>
        public bool GetGroupByID(int GroupID, DataStructure.clsConferenceGroup info)
        {
            lock (m_lockConferenceGroups)
            {
                // The success flag and the filling of info both come from the collection's own
                // lookup; this method only adds the lock.
                return m_Groups.GetGroupByID(GroupID, info);
            }
        }

        /// <summary>
        /// 根据创建者的分机号获取会议组对象
        /// </summary>
        /// <param name="ExtensionNo">创建者的分机号</param>
        /// <param name="info">返回的会议组对象</param>
        /// <returns>成功是返回TRUE，否则返回FALSE</returns>
        public bool GetGroupByInitiatorExtensionNo(string ExtensionNo, DataStructure.clsConferenceGroup info)
        {
            lock (m_lockConferenceGroups)
            {
                return m_Groups.GetGroupByInitiatorExtensionNo(ExtensionNo, info);
            }
        }

        /// <summary>
        /// 根据会议组ID清空会议信息当从数据库中取会议成员时用到
        /// </summary>        
        public bool ClearGroupByID(int GroupID)
        {
            lock (m_lockConferenceGroups)
            {
                bool bRes = false;
                // A linear scan by index: the first group whose ID matches has Clear called on it
                // and the scan stops. The group itself is not removed from the list. With no
                // match, or with an empty list, the result stays false.
                for (int i = 0; i < m_Groups.Count; i++)
                {
                    if (GroupID == m_Groups[i].ID)
                    {
                        m_Groups[i].Clear();
                        bRes = true;
                        break;
                    }
                }
                return bRes;
            }
        }

        /// <summary>
        /// 增加会议时将会议对象添加至链表
        /// </summary>
        /// <param name="info">新增的会议数据</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool AddGroup(DataStructure.clsConferenceGroup info)
        {
            lock (m_lockConferenceGroups)
            {
                // Nothing checks for an existing ID before the group is appended.
                m_Groups.Add(info);
                return true;
            }
        }

        /// <summary>
        /// 根据会议组ID更新会议组信息
        /// </summary>
        /// <param name="GroupID">会议组ID</param>
        /// <param name="info">更新的会议数据</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateGroupByID(int GroupID, DataStructure.clsConferenceGroup info)
        {
            lock (m_lockConferenceGroups)
            {
                return m_Groups.UpdateGroupByID(GroupID, info);
            }
        }

        /// <summary>
        /// 根据会议组ID更新会议组的状态
        /// </summary>
        /// <param name="GroupID">会议组ID</param>
        /// <param name="Status">会议组当前状态</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateGroupStatusByID(int GroupID, ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus Status)
        {
            lock (m_lockConferenceGroups)
            {
                return m_Groups.UpdateGroupStatusByID(GroupID, Status);
            }
        }

        /// <summary>
        /// Like the status update, this passes the connected flag to the collection's own ID-based
        /// update while the lock is held.
        /// </summary>
        public bool UpdateGroupCallConnectedByID(int GroupID, bool IsCallConnected)
        {
            lock (m_lockConferenceGroups)
            {
                return m_Groups.UpdateGroupCallConnectedByID(GroupID, IsCallConnected);
            }
        }

        /// <summary>
        /// Shared flag that marks a conference start as in progress; unlike the group methods, it
        /// does not take the lock.
        /// </summary>
        public bool IsStartingConference
        {
            get
            {
                return m_IsStartingConference;
            }
            set
            {
                m_IsStartingConference = value;
            }
        }

        #endregion

    }
}
