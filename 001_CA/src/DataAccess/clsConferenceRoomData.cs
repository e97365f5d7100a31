/*
 * Keeps the state of the conference currently in use: one current group with its member list, and
 * one selected preset setting, each guarded by its own lock so that the two can be used
 * independently. Callers add, find and update members through one of two keys, a CallID or the
 * member's selected extension, chosen by an OPERATION value; most lookups stop at the first match
 * and hand the matched member back by copying it into the object the caller passed in. Call-status
 * and CallID updates rely on a private matcher that classifies how a given user relates to each
 * stored member. When no direct match exists, they fall back to a remembered outside-line
 * candidate. A capacity rule of 31 members in Normal mode and 7 in any other mode is shared by
 * member adding and the all-active check.
 */
using System;
using System.Linq;

using LoggerIF;
using ClientEngine.DataStructure;

namespace CA.DataAccess
{
    /// <summary>
    /// 会议数据类的定义。该类包含当前会议组信息和当前预设会议信息。
    /// </summary>
    public class clsConferenceRoomData
    {
        #region 成员变量

        /// <summary>
        /// Guards m_CurrentGroup and its member list; the public member methods take it before they
        /// read or change members.
        /// </summary>
        private object m_lockCurrentGroup = new object();
        /// <summary>
        /// A separate lock for the preset setting, so reading or changing the setting does not wait
        /// on member updates.
        /// </summary>
        private object m_lockSelectedSetting = new object();

        /// <summary>
        /// This field keeps the same instance in the shown code: SetCurrentConfGroup copies into it
        /// rather than replacing it.
        /// </summary>
        private CA.DataStructure.clsConferenceGroup m_CurrentGroup = new DataStructure.clsConferenceGroup();
        /// <summary>
        /// Unlike the current group, this reference is replaced by ClearSelectedConfSetting.
        /// </summary>
        private CA.DataStructure.clsDBConferenceGroup m_SelectedConfSetting = new DataStructure.clsDBConferenceGroup();
        #endregion

        #region 初始化类实例

        /// <summary>
        /// 构造函数
        /// </summary>
        public clsConferenceRoomData()
        {
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 将指定的会议组设置为当前会议组
        /// </summary>
        /// <param name="info">需要设置的会议组</param>
        public void SetCurrentConfGroup(DataStructure.clsConferenceGroup info)
        {
            lock (m_lockCurrentGroup)
            {
                // Builds a fresh group from info and then copies it into the existing
                // m_CurrentGroup. The field keeps the same instance, so a reference handed out
                // earlier by GetCurrentConfGroup still points at the current group.
                DataStructure.clsConferenceGroup Target = new CA.DataStructure.clsConferenceGroup(info);
                m_CurrentGroup.Copy(Target);
            }
        }

        /// <summary>
        /// 更新指定的当前会议组信息
        /// </summary>
        /// <param name="info">需要设置的会议组</param>
        public void UpdateCurrentConfGroupInfo(DataStructure.clsConferenceGroup info)
        {
            lock (m_lockCurrentGroup)
            {
                // Only the ID, name, status, PIN and the initiator's display name and office phone
                // are taken from info. The member list and GroupMode of the current group are left
                // as they were.
                m_CurrentGroup.ID = info.ID;
                m_CurrentGroup.Name = info.Name;
                m_CurrentGroup.Status = info.Status;
                m_CurrentGroup.Initiator.DisplayName = info.Initiator.DisplayName;
                m_CurrentGroup.Initiator.OfficePhone = info.Initiator.OfficePhone;
                m_CurrentGroup.PIN = info.PIN;
            }
        }
        /// <summary>
        /// 获取当前的会议组对象
        /// </summary>
        /// <returns>返回当前的会议组</returns>
        public DataStructure.clsConferenceGroup GetCurrentConfGroup()
        {
            lock (m_lockCurrentGroup)
            {
                // Returns the stored instance itself rather than a copy, so edits made through the
                // returned object change the current group directly.
                return m_CurrentGroup;
            }
        }

        /// <summary>
        /// 获取当前会议组ID
        /// </summary>
        public int CurrentConfGroupNo
        {
            get
            {
                lock (m_lockCurrentGroup)
                {
                    return m_CurrentGroup.ID;
                }
            }
        }

        /// <summary>
        /// 获取当前会议组名称
        /// </summary>
        public string CurrentConfGroupName
        {
            get
            {
                lock (m_lockCurrentGroup)
                {
                    return m_CurrentGroup.Name;
                }
            }
            set
            {
                lock (m_lockCurrentGroup)
                {
                    m_CurrentGroup.Name = value;
                }
            }
        }

        /// <summary>
        /// 获取当前会议组Pin码
        /// </summary>
        public string CurrentConfGroupPIN
        {
            get
            {
                lock (m_lockCurrentGroup)
                {
                    return m_CurrentGroup.PIN;
                }
            }
            set
            {
                lock (m_lockCurrentGroup)
                {
                    m_CurrentGroup.PIN = value;
                }
            }
        }

        /// <summary>
        /// 获取当前会议模式
        /// </summary>
        public CDataStrucMain.GroupCallMode CurrentConfGroupMode
        {
            get
            {
                lock (m_lockCurrentGroup)
                {
                    return m_CurrentGroup.GroupMode;
                }
            }
            set
            {
                lock (m_lockCurrentGroup)
                {
                    m_CurrentGroup.GroupMode = value;
                }
            }
        }

        /// <summary>
        /// 获取当前会议组的成员数量
        /// </summary>
        public int CurrentConfGroupMemberCount
        {
            get
            {
                lock (m_lockCurrentGroup)
                {
                    // Counts every member in the list, whatever its status or request type.
                    return m_CurrentGroup.Members.Count;
                }
            }
        }

        /// <summary>
        /// 是否达到最大Unmute数量
        /// </summary>
        public bool IsReachMaximumUnmute
        {
            get
            {
                lock (m_lockCurrentGroup)
                {
                    // The limit check itself belongs to the group object; this property only reads
                    // it under the lock.
                    return m_CurrentGroup.IsReachMaximumUnmute;
                }
            }
        }

        /// <summary>
        /// 增加会议组成员到当前会议组
        /// </summary>
        /// <param name="User">需要添加的会议组成员</param>
        /// <returns>增加成功时返回TRUE，否则返回FALSE</returns>
        public bool AddMemberToCurrentConfGroup(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                //检测用户是否已经存在
                if (m_CurrentGroup.IsMemberExist(User))
                {
                    // A member that already exists is rejected before capacity is checked, so a
                    // duplicate returns false even when there is room.
                    return false;
                }

                // Capacity depends on the mode: 31 members in Normal mode and 7 in any other mode.
                // For example, a Normal group that holds 31 members rejects the next add, while a
                // non-Normal group is already full at 7.
                int iMaxMember = 7;
                if (m_CurrentGroup.GroupMode == CDataStrucMain.GroupCallMode.Normal)
                {
                    iMaxMember = 31;
                }
                //检测会议人数
                if (m_CurrentGroup.Members.Count >= iMaxMember)
                {
                    return false;
                }

                m_CurrentGroup.Members.Add(User);

                return true;
            }
        }

        /// <summary>
        /// 从当前会议组移除会议组成员
        /// </summary>
        /// <param name="User">需要移除的会议成员</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool RemoveMemberFromCurrentConfGroup(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                return m_CurrentGroup.RemoveMember(User);
            }
        }

        /// <summary>
        /// 替换当前会议组的会议成员信息
        /// </summary>
        /// <param name="i">需要替换的会议成员下表</param>
        /// <param name="User">替换的成员信息</param>
        /// <returns></returns>
        public bool ReplaceMemberFromCurrentConfGroup(int i, DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                return m_CurrentGroup.ReplaceMember(i, User);
            }
        }

        /// <summary>
        /// 从当前会议组获取会议组成员
        /// </summary>
        /// <param name="Index">当前组成员的索引值</param>
        /// <param name="User">返回的会议成员对象</param>
        /// <returns>成功是返回TRUE，否则返回FALSE</returns>
        public bool GetMemberFromCurrentConfGroup(int Index, DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                // User is filled in place, so a null target cannot receive the result. An index
                // outside 0..Count-1 also returns false; for example, Index 3 fails when there are
                // 3 members.
                if (User == null)
                    return false;

                if ((Index < 0) || (Index >= m_CurrentGroup.Members.Count))
                    return false;

                User.Copy(m_CurrentGroup.Members[Index]);

                return true;
            }
        }

        /// <summary>
        /// 判断用户信息是否存在
        /// </summary>
        /// <param name="User">当前用户信息</param>
        /// <param name="info">需要做对比的指定用户</param>
        /// <returns>存在的类型</returns>
        private DataStructure.clsConferenceUser.USERDATAEXISTTYPE IsUserAndInfoEquals(DataStructure.clsConferenceUser User, DataStructure.clsConferenceUser info)
        {
            // Starts at NONE and returns the result of the first branch whose entry test passes,
            // tried in this order: outside line, then selected extension, then office phone, then
            // no numbers at all. If a branch is entered but its inner test fails, the result is
            // NONE and later branches are not tried. In the extension branch, equal non-empty
            // extensions give EXTNUMBER unless info already has an initialized CallID and the two
            // outside lines differ. For example, empty outside lines on both sides give EXTNUMBER,
            // while User on line X compared with an info that has a set CallID and another line
            // gives NONE.
            DataStructure.clsConferenceUser.USERDATAEXISTTYPE eRes = DataStructure.clsConferenceUser.USERDATAEXISTTYPE.NONE;
            // An equal, non-empty outside line gives OUTSIDELINE only when the selected extensions
            // are also equal or are both empty. For example, the same line with extensions 201 and
            // 202 gives NONE and does not fall through to the extension branch.
            if (!String.IsNullOrEmpty(User.GetOutsideLine()) && User.GetOutsideLine().Equals(info.GetOutsideLine()))
            {
                // 如果当前User存在有效OutsideLine并且与指定info的OutsideLine一致，求采用原有分机号或 当前User与指定info的分机号一致
                // 求 当前User与指定info的分机号一致
                if (String.IsNullOrEmpty(User.GetSelectedExt(false)) && String.IsNullOrEmpty(info.GetSelectedExt(false))
                    || User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
                {
                    // 当前User和指定info的OutsideLine与分机号均一致，初始化数据
                    eRes = DataStructure.clsConferenceUser.USERDATAEXISTTYPE.OUTSIDELINE;
                }
            }
            else if (!String.IsNullOrEmpty(User.GetSelectedExt(false)) && User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
            {
                // 当前User和指定info的OutsideLine不一致求采用原有分机号 或 当前User存在有效OutsideLine但指定info不存在有效OutsideLine
                // 求当前User与指定info的分机号一致
                if (!(info.CheckInitialzedCallID() && (!String.IsNullOrEmpty(User.GetOutsideLine()) || !User.GetOutsideLine().Equals(info.GetOutsideLine())))
                    || (String.IsNullOrEmpty(User.GetOutsideLine()) && String.IsNullOrEmpty(info.GetOutsideLine()) && User.GetSelectedExt(false).Equals(info.GetSelectedExt(false))))
                {
                    // 当前User与指定info的OutsideLine不一致并且指定info的CallID未初始化时，采用分机号匹配
                    // 当前User与指定info的OutsideLine一致时，采用分机号匹配
                    eRes = DataStructure.clsConferenceUser.USERDATAEXISTTYPE.EXTNUMBER;
                }
            }
            // 当前User的分机号为空但OfficePhone不为空，指定info的分机号也为空但OfficePhone不为空时，匹配OfficePhone
            else if (!String.IsNullOrEmpty(User.GetOfficePhone()) && User.GetOfficePhone().Equals(info.GetOfficePhone()))
            {
                // Reached only when neither the outside-line branch nor the extension branch was
                // entered. At that point an equal, non-empty office phone is enough for a match.
                eRes = DataStructure.clsConferenceUser.USERDATAEXISTTYPE.OFFICEPHONE;
            }
            else if (String.IsNullOrEmpty(User.GetOutsideLine()) && String.IsNullOrEmpty(info.GetOutsideLine())
                    && String.IsNullOrEmpty(User.GetSelectedExt(false)) && String.IsNullOrEmpty(info.GetSelectedExt(false)))
            {
                // Reached when the office phones did not match either. If neither side has an
                // outside line or an extension, the result is NOEXITNUMBER rather than NONE, and
                // the callers in this class treat it as a match because they test only against
                // NONE.
                eRes = DataStructure.clsConferenceUser.USERDATAEXISTTYPE.NOEXITNUMBER;
            }

            return eRes;
        }

        /// <summary>
        /// 更新当前会议组指定用户的状态
        /// </summary>
        /// <param name="Operation">指定的条件</param>
        /// <param name="User">用户信息</param>
        /// <param name="CallStatus">更新的状态</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberCallStatus(DataStructure.clsConferenceUser.OPERATION Operation, DataStructure.clsConferenceUser User, CDataStrucMain.LineStatus CallStatus)
        {
            lock (m_lockCurrentGroup)
            {
                DataStructure.clsConferenceUser.USERDATAEXISTTYPE eType = DataStructure.clsConferenceUser.USERDATAEXISTTYPE.NONE;
                // Holds a copy of the latest outside-line candidate whose CallID differs from
                // User's. Each such candidate overwrites the one before it, so the last one in
                // list order is used.
                DataStructure.clsConferenceUser UserInfo = new CA.DataStructure.clsConferenceUser();

                // bIsFind marks a direct hit, which ends the loop; bIsUpdate marks that a fallback
                // candidate has been staged.
                bool bIsFind = false;
                bool bIsUpdate = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    switch (Operation)
                    {
                        case DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                            // 判断当前User与指定info的存在类型
                            eType = IsUserAndInfoEquals(User, info);

                            // 用户存在则做状态更新
                            if (eType != DataStructure.clsConferenceUser.USERDATAEXISTTYPE.NONE)
                            {
                                // 当前User与指定info的CallID一致，或存在类型不是OutsideLine匹配时
                                if ((User.CallInfo.CallID == info.CallInfo.CallID)
                                    || (eType != DataStructure.clsConferenceUser.USERDATAEXISTTYPE.OUTSIDELINE))
                                {
                                    // Direct hit: either the CallIDs agree, or the match came from
                                    // the extension, office phone or no-number case, none of which
                                    // needs the CallID to agree. The stored member is changed in
                                    // place and then copied back into User.
                                    info.ExtensionStatus = CallStatus;
                                    // 将通话状态和连接中状态分开管理
                                    if (CallStatus == CDataStrucMain.LineStatus.Busy) info.FlowStatus = CDataStrucMain.ConfFlowStatus.connectedMember;
                                    User.Copy(info);
                                    bIsFind = true;
                                }
                                else
                                {
                                    // 获取状态满足的user对象
                                    UserInfo.Copy(info);
                                    // Outside-line match with a different CallID: the stored
                                    // member is not touched yet. The change is staged on the copy
                                    // and applied only if no direct hit turns up later.
                                    UserInfo.ExtensionStatus = CallStatus;
                                    if (CallStatus == CDataStrucMain.LineStatus.Busy) UserInfo.FlowStatus = CDataStrucMain.ConfFlowStatus.connectedMember;
                                    bIsUpdate = true;
                                }
                            }
                            break;

                        case DataStructure.clsConferenceUser.OPERATION.CALLID:
                            // CALLID mode compares trimmed CallIDs only and does not use the
                            // matcher, so " 12 " and "12" count as the same call.
                            if (User.CallInfo.CallID.Trim().Equals(info.CallInfo.CallID.Trim()))
                            {
                                info.ExtensionStatus = CallStatus;
                                // 将通话状态和连接中状态分开管理
                                if (CallStatus == CDataStrucMain.LineStatus.Busy) info.FlowStatus = CDataStrucMain.ConfFlowStatus.connectedMember;
                                User.Copy(info);
                                bIsFind = true;
                            }
                            break;
                    }

                    // Stops at the first direct hit; staged candidates before it do not end the
                    // scan.
                    if (bIsFind)
                    {
                        break;
                    }
                }

                // 当没有找到与当前user完全匹配的记录，但存在可以用UserInfo完成更新时
                if (bIsUpdate && !bIsFind)
                {
                    // Fallback: the staged copy is written back through the member collection and
                    // returned to the caller in User. Without a candidate, the result stays false
                    // and User is left unchanged.
                    m_CurrentGroup.Members.UpdateMemberInfo(UserInfo);
                    User.Copy(UserInfo);
                    bIsFind = true;
                }

                return bIsFind;
            }
        }

        /// <summary>
        /// 更新当前会议组指定用户的信息
        /// </summary>
        /// <param name="Operation">指定的条件</param>
        /// <param name="User">用户信息</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMember(DataStructure.clsConferenceUser.OPERATION Operation, DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                //按优先级查找联系人，未找到时返回FALSE
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    switch (Operation)
                    {
                        case DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                            // Extensions are compared as returned, without trimming, whereas the
                            // CALLID case trims both sides.
                            if (User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
                            {
                                // The copy runs in the opposite direction from the other update
                                // methods: the stored member is overwritten from User. Only the
                                // first match is changed.
                                info.Copy(User);
                                bRes = true;
                            }
                            break;
                        case DataStructure.clsConferenceUser.OPERATION.CALLID:
                            if (User.CallInfo.CallID.Trim().Equals(info.CallInfo.CallID.Trim()))
                            {
                                info.Copy(User);
                                bRes = true;
                            }
                            break;
                    }

                    if (bRes)
                    {
                        break;
                    }
                }

                return bRes;
            }
        }

        /// <summary>
        /// 更新当前会议组指定用户的CallID
        /// </summary>
        /// <param name="User">用户信息</param>
        /// <param name="CallID">更新的CallID</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberCallID(DataStructure.clsConferenceUser User, string CallID)
        {
            lock (m_lockCurrentGroup)
            {
                // Staged copy for an outside-line match; each later qualifying candidate
                // overwrites it, so the last one in list order is used.
                DataStructure.clsConferenceUser UserInfo = new CA.DataStructure.clsConferenceUser();
                // The flag meanings are the reverse of the call-status method: here bIsFind marks
                // a staged candidate and bIsUpdate marks a completed update.
                bool bIsFind = false;
                bool bIsUpdate = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    // 判断当前User与指定info的存在类型
                    DataStructure.clsConferenceUser.USERDATAEXISTTYPE eType = IsUserAndInfoEquals(User, info);

                    // 用户存在则做状态更新
                    if (eType != DataStructure.clsConferenceUser.USERDATAEXISTTYPE.NONE)
                    {
                        // Any match that is not by outside line (extension, office phone or no
                        // numbers) is updated in place at once and ends the search, even if an
                        // outside-line candidate was staged earlier.
                        if (eType != DataStructure.clsConferenceUser.USERDATAEXISTTYPE.OUTSIDELINE)
                        {
                            info.SetCallID(CallID);
                            // 如当前User中带有DirectIn, OutsideLine, CallFor信息，初始化当前info信息
                            info.DirectIn = User.DirectIn;
                            info.OutsideLine = User.OutsideLine;
                            info.CallFor = User.CallFor;
                            // User receives the updated member, so the caller sees the new CallID
                            // and network fields.
                            User.Copy(info);
                            bIsUpdate = true;
                            break;
                        }
                        else
                        {
                            // An outside-line match is staged only when User carries a CallID and
                            // that CallID equals the member's, or when the member has no
                            // initialized CallID; otherwise the match is ignored.
                            if (!String.IsNullOrEmpty(User.CallInfo.CallID))
                            {
                                // 当前User的CallID与指定info的CallID一致或指定info的CallID未初始化时，
                                // 更新指定info的CallID
                                if (User.CallInfo.CallID.Equals(info.CallInfo.CallID) || !info.CheckInitialzedCallID())
                                {
                                    UserInfo.Copy(info);
                                    UserInfo.SetCallID(CallID);
                                    // 如当前User中带有DirectIn, OutsideLine, CallFor信息，初始化当前info信息
                                    UserInfo.DirectIn = User.DirectIn;
                                    UserInfo.OutsideLine = User.OutsideLine;
                                    UserInfo.CallFor = User.CallFor;
                                    bIsFind = true;
                                }
                            }
                        }
                    }
                }

                // 当没有找到与当前user完全匹配的记录，但存在可以用info完成更新时
                if (bIsFind && !bIsUpdate)
                {
                    // Runs only when no direct update happened: the staged copy with the new
                    // CallID is written back and returned in User. With no match of either kind,
                    // the method returns false and User is unchanged.
                    m_CurrentGroup.Members.UpdateMemberInfo(UserInfo);
                    User.Copy(UserInfo);
                    bIsUpdate = true;
                }

                return bIsUpdate;
            }
        }

        /// <summary>
        /// 更新当前会议组指定用户的DisplayName
        /// </summary>
        /// <param name="Operation">更新操作类型</param>
        /// <param name="User">指定人员信息</param>
        /// <param name="DisplayName">更新的DisplayName</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberDisplayName(DataStructure.clsConferenceUser.OPERATION Operation, DataStructure.clsConferenceUser User, string DisplayName)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    switch (Operation)
                    {
                        case DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:                            
                            // Untrimmed extension comparison, unlike the trimmed CallID comparison
                            // in the CALLID case.
                            if (User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
                            {
                                // The name is stored trimmed; for example, " Room A " becomes
                                // "Room A". User then receives the updated member.
                                info.DisplayName = DisplayName.Trim();
                                User.Copy(info);
                                bRes = true;
                            }
                            break;
                        case DataStructure.clsConferenceUser.OPERATION.CALLID:
                            if (User.CallInfo.CallID.Trim().Equals(info.CallInfo.CallID.Trim()))
                            {
                                info.DisplayName = DisplayName.Trim();
                                User.Copy(info);
                                bRes = true;
                            }
                            break;
                    }

                    if (bRes)
                    {
                        break;
                    }
                }

                return bRes;
            }
        }

        /// <summary>
        /// 更新当前会议组的会议成员流程状态更新
        /// </summary>
        /// <param name="Operation">更新操作类型</param>
        /// <param name="Key">CallID或分机号</param>
        /// <param name="FlowStatus">FlowStatus</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberFlowStatus(DataStructure.clsConferenceUser.OPERATION Operation, string Key, CDataStrucMain.ConfFlowStatus FlowStatus)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                // Key is compared with the trimmed CallID or the trimmed selected extension,
                // depending on Operation. Both sides are trimmed here, unlike the extension
                // comparisons in the methods that take a User. Any other Operation value goes to
                // default and returns false.
                switch (Operation)
                {
                    case DataStructure.clsConferenceUser.OPERATION.CALLID:
                        foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                        {
                            if (info.CallInfo.CallID.Trim().Equals(Key.Trim()))
                            {
                                info.FlowStatus = FlowStatus;
                                // Only the first matching member is changed and logged: the inner
                                // break leaves the foreach, and the break after the loop leaves
                                // the switch.
                                CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberFlowStatus] - CallID: " + Key + ", FlowStatus: " + FlowStatus.ToString());
                                bRes = true;
                                break;
                            }
                        }
                        break;
                    case DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                        foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                        {
                            if (info.GetSelectedExt(false).Trim().Equals(Key.Trim()))
                            {
                                info.FlowStatus = FlowStatus;
                                CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberFlowStatus] - ExtensionNo: " + Key + ", FlowStatus: " + FlowStatus.ToString());
                                bRes = true;
                                break;
                            }
                        }
                        break;
                    default:
                        break;
                }

                return bRes;
            }
        }

        /// <summary>
        /// 更新当前会议组的会议成员呼叫类型
        /// </summary>
        /// <param name="Operation">更新操作类型</param>
        /// <param name="Key">CallID或分机号</param>
        /// <param name="CallFlowType">CallFlowType</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberCallFlowType(DataStructure.clsConferenceUser.OPERATION Operation, string Key, DataStructure.clsConferenceUser.CALLFLOWTYPE CallFlowType)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                // Uses the same key matching as the flow-status update: the first member whose
                // trimmed CallID or trimmed selected extension equals the trimmed Key gets the new
                // CallFlowType.
                switch (Operation)
                {
                    case DataStructure.clsConferenceUser.OPERATION.CALLID:
                        foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                        {
                            if (info.CallInfo.CallID.Trim().Equals(Key.Trim()))
                            {
                                info.CallFlowType = CallFlowType;
                                CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberCallFlowType] - CallID: " + Key + ", CallFlowType: " + CallFlowType.ToString());
                                bRes = true;
                                break;
                            }
                        }
                        break;
                    case DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                        foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                        {
                            if (info.GetSelectedExt(false).Trim().Equals(Key.Trim()))
                            {
                                info.CallFlowType = CallFlowType;
                                CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberCallFlowType] - ExtensionNo: " + Key + ", CallFlowType: " + CallFlowType.ToString());
                                bRes = true;
                                break;
                            }
                        }
                        break;
                    default:
                        break;
                }

                return bRes;
            }
        }

        /// <summary>
        /// 更新当前会议组的会议成员网络连接信息更新
        /// </summary>
        /// <param name="Operation">更新操作类型</param>
        /// <param name="Key">CallID或分机号</param>
        /// <param name="User">指定人员信息</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberNetworkInfo(DataStructure.clsConferenceUser.OPERATION Operation, string Key, DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                switch (Operation)
                {
                    case DataStructure.clsConferenceUser.OPERATION.CALLID:
                        foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                        {
                            if (info.CallInfo.CallID.Trim().Equals(Key.Trim()))
                            {
                                // Only DirectIn, OutsideLine and CallFor are taken from User. Key,
                                // not User's own CallID or extension, decides which member is
                                // changed.
                                info.DirectIn = User.DirectIn;
                                info.OutsideLine = User.OutsideLine;
                                info.CallFor = User.CallFor;
                                CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberNetworkInfo] - CallID: " + Key + ", DirectIn: " + User.DirectIn + ", OutsideLine: " + User.OutsideLine + ", CallFor: " + User.CallFor);
                                bRes = true;
                                break;
                            }
                        }
                        break;
                    case DataStructure.clsConferenceUser.OPERATION.PRIORITYNO:
                        foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                        {
                            if (info.GetSelectedExt(false).Trim().Equals(Key.Trim()))
                            {
                                info.DirectIn = User.DirectIn;
                                info.OutsideLine = User.OutsideLine;
                                info.CallFor = User.CallFor;
                                CDebugLog.writeInfo("[clsConferenceRoomData][UpdateCurrentConfGroupMemberNetworkInfo] - Extension: " + Key + ", DirectIn: " + User.DirectIn + ", OutsideLine: " + User.OutsideLine + ", CallFor: " + User.CallFor);
                                bRes = true;
                                break;
                            }
                        }
                        break;
                    default:
                        break;
                }

                return bRes;
            }
        }
	
	   /// <summary>
        /// 更新当前会议成员的分机信息
        /// </summary>
        /// <param name="User">待更新会议成员信息</param>
        /// <param name="Index">待更新分机信息</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberExtension(DataStructure.clsConferenceUser User, int Index)
        {
            lock (m_lockCurrentGroup)
            {
                //按优先级查找联系人，未找到时返回FALSE
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    // The member is found by its current selected extension before
                    // SetSelectedExt(Index) changes it, so User must still carry the old
                    // selection. User then receives the member as it is after the change.
                    if (info.GetSelectedExt(false).Equals(User.GetSelectedExt(false)))
                    {
                        info.SetSelectedExt(Index);

                        User.Copy(info);
                        bRes = true;
                        break;
                    }
                }

                return bRes;
            }
        }
        public bool UpdateCurrentConfGroupMemberRequestStatus(DataStructure.clsConferenceUser User, DataStructure.clsConferenceUser.REQUESTTYPE RequestType, DataStructure.clsConferenceUser.REQUEST_OPER RequestOperation)
        {
            lock (m_lockCurrentGroup)
            {
                //按优先级查找联系人，未找到时返回FALSE
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    // The first member with the same untrimmed selected extension gets both
                    // request fields, and User receives the updated member.
                    if (User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
                    {
                        info.RequestType = RequestType;
                        info.RequestOperation = RequestOperation;

                        User.Copy(info);
                        bRes = true;
                        break;
                    }
                }

                return bRes;
            }
        }

        /// <summary>
        /// 特殊配置状态更新、临时的逻辑、
        ///  增加new member可以操作会议中所有人的disable unmute、解除unmute状态更新
        /// </summary>
        /// <param name="bIsDisable">bIsDisable</param>
        /// <returns>始终返回FALSE</returns>
        public bool UpdateCurrentConfGroupMemberUnmuteStatus(bool bIsDisable)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                // Applies the same IsDisableUnmute value to every member of the current group
                // without any matching step; the check only skips members that already have that
                // value.
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    if (info.IsDisableUnmute != bIsDisable)
                        info.IsDisableUnmute = bIsDisable;
                }

                return bRes;
            }
        }

        public bool GetCurrentConfGroupMemberByCallID(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    // Looks up by trimmed CallID. On the first match, the caller's User is
                    // overwritten with the stored member; with no match, User is left as it was
                    // given.
                    if (User.CallInfo.CallID.Trim().Equals(info.CallInfo.CallID.Trim()))
                    {
                        User.Copy(info);
                        bRes = true;
                        break;
                    }
                }
                return bRes;
            }
        }

        public bool GetCurrentConfGroupMemberByExtension(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    // Same as the CallID lookup, but keyed on the untrimmed selected extension.
                    if (User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
                    {
                        User.Copy(info);
                        bRes = true;
                        break;
                    }
                }
                return bRes;
            }
        }
		
		public bool GetCurrentConfGroupMemberByExtensionAndCallFlowType(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                bool bRes = false;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    // Both the selected extension and CallFlowType must match, so a member with
                    // the same extension but a different flow type is skipped.
                    if ((User.GetSelectedExt(false).Equals(info.GetSelectedExt(false)))
                        && (User.CallFlowType == info.CallFlowType))
                    {
                        User.Copy(info);
                        bRes = true;
                        break;
                    }
                }

                return bRes;
            }
        }

        /// <summary>
        /// 获取相同的服务器类型和PBX号码的成员
        /// 名前登録の為の処理
        /// </summary>
        /// <param name="ServerType">服务器类型</param>
        /// <param name="PBXAccessCode">PBX号码</param>
        /// <param name="Users">返回的成员列表</param>
        /// <returns>成功时返回TRUE，否则返回FALSE</returns>
        public bool GetCurrentConfGroupMembersByServerTypeAndPBXAccessCode(int ServerType, string PBXAccessCode, DataStructure.clsConferenceUsers Users)
        {
            lock (m_lockCurrentGroup)
            {
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    if ((ServerType == info.ServerType) && (PBXAccessCode.Equals(info.PBXAccessCode)))
                    {
                        // Matching members are added to the caller's Users as newly constructed
                        // objects built from each member, not as the stored instances.
                        DataStructure.clsConferenceUser user = new DataStructure.clsConferenceUser(info);
                        Users.Add(user);
                    }
                }
                // The result tests the final count of Users, which includes any entries the caller
                // added beforehand. When an empty list is passed in, false means no member
                // matched.
                if (Users.Count == 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 当前会议组是否存在指定的呼出号码
        /// </summary>
        /// <param name="SelectedExt">指定呼出的号码</param>
        /// <returns>存在时返回TRUE，否则返回FALSE</returns>
        public bool IsCurrentConfGroupMemberExist(string SelectedExt)
        {
            lock (m_lockCurrentGroup)
            {
                // SelectedExt is trimmed before the group's own search, so " 201" and "201" are
                // looked up the same way.
                return m_CurrentGroup.IsMemberExist(SelectedExt.Trim());
            }
        }

        /// <summary>
        /// 当前会议组内指定的呼出号码是否存在
        /// </summary>
        /// <param name="SelectedExt">指定呼出的号码</param>
        /// <param name="ActualExtensionFromMemberList">返回的成员列表中的实际分机号</param>
        /// <returns>存在时返回TRUE，否则返回FALSE</returns>
        public bool IsCurrentConfGroupMemberExistFromConfGroupMemberList(string SelectedExt, ref string ActualExtensionFromMemberList)
        {
            lock (m_lockCurrentGroup)
            {
                // Only the input is trimmed here; the group's method supplies the actual extension
                // found in the member list through the ref argument.
                return m_CurrentGroup.IsCurrentConfGroupMemberExistFromConfGroupMemberList(SelectedExt.Trim(), ref ActualExtensionFromMemberList);
            }
        }

        public bool IsCurrentConfGroupMemberExist(DataStructure.clsConferenceUser User)
        {
            lock (m_lockCurrentGroup)
            {
                return m_CurrentGroup.IsMemberExist(User);
            }
        }

        /// <summary>
        /// 当前会议组内指定的CallID是否存在
        /// </summary>
        /// <param name="CallID">指定的CallID</param>
        /// <returns>存在时返回TRUE，否则返回FALSE</returns>
        public bool IsCurrentConfGroupMemberExistByCallID(string CallID)
        {
            lock (m_lockCurrentGroup)
            {
                // The CallID is trimmed before the group's own search.
                return m_CurrentGroup.IsMemberExistByCallID(CallID.Trim());
            }
        }

        /// <summary>
        /// 获取当前会议模式
        /// </summary>
        public CDataStrucMain.GroupCallMode CurrentConfGroupCallMode
        {
            get
            {
                return m_CurrentGroup.GroupMode;
            }
        }

        /// <summary>
        /// 当前会议组内除发起人外的成员都处于工作状态即远程用户
        /// </summary>
        /// <returns>包含除发起人外的成员时返回TRUE，否则返回FALSE</returns>
        public bool IsAllCurrentConfGroupMemberActive()
        {
            lock (m_lockCurrentGroup)
            {
                // CurrentConfGroupMode takes m_lockCurrentGroup again. C# locks are re-entrant for
                // the thread that already holds them, so this nested call does not block. Capacity
                // is 31 in Normal mode and 7 otherwise, as in AddMemberToCurrentConfGroup.
                int iMaxMember = this.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.Normal ? 31 : 7;
                if (m_CurrentGroup.Members.Count < iMaxMember) // 不管Join or Invite，都当作member已经连线
                    return false;

                // For a full group, members with a JOIN request are skipped, and any other member
                // whose line is Busy or Idle makes the result false. For example, a full Normal
                // group whose non-JOIN members all have some other status returns true, while 6
                // members in non-Normal mode return false without any scan.
                bool bIsActive = true;
                foreach (DataStructure.clsConferenceUser info in m_CurrentGroup.Members)
                {
                    if (info.RequestType == DataStructure.clsConferenceUser.REQUESTTYPE.JOIN)
                    {
                        continue;
                    }
                    else
                    {
                        if (info.ExtensionStatus == CDataStrucMain.LineStatus.Busy
                            || info.ExtensionStatus == CDataStrucMain.LineStatus.Idle)
                        {
                            bIsActive = false;
                            break;
                        }
                    }
                }

                return bIsActive;
            }
        }

        /// <summary>
        /// 清空当前会议中的所有会议组成员-- 用于点击End Conference， 清空所有成员
        /// </summary>
        /// <returns>成功返回TRUE，否则返回FALSE</returns>
        public bool ClearCurrentConfGroupMember()
        {
            lock (m_lockCurrentGroup)
            {
                // Only the member list is emptied; the ID, name, PIN and mode of the current group
                // stay set.
                m_CurrentGroup.Members.Clear();

                return true;
            }
        }

        /// <summary>
        /// 设置预设会议组会议组信息
        /// </summary>
        /// <param name="info">待设置的会议组信息</param>
        public void SetSelectedConfSetting(DataStructure.clsDBConferenceGroup info)
        {
            lock (m_lockSelectedSetting)
            {
                // Copies into the existing setting object, so the field keeps the same instance.
                m_SelectedConfSetting.Copy(info);
            }
        }

        /// <summary>
        /// 获取预设会议组会议组信息
        /// </summary>
        /// <returns>预设会议组信息</returns>
        public DataStructure.clsDBConferenceGroup GetSelectedConfSetting()
        {
            lock (m_lockSelectedSetting)
            {
                // Returns the stored instance itself, not a copy.
                return m_SelectedConfSetting;
            }
        }

        /// <summary>
        /// 删除预设会议组会议
        /// </summary>
        public void ClearSelectedConfSetting()
        {
            lock (m_lockSelectedSetting)
            {
                // Replaces the instance instead of clearing it, so a reference taken earlier from
                // GetSelectedConfSetting keeps the old object and no longer refers to the field's
                // value.
                m_SelectedConfSetting = new CA.DataStructure.clsDBConferenceGroup();
            }
        }

        /// <summary>
        /// 当前会议组内指定的呼出号码是否存在
        /// </summary>
        /// <param name="OutsideLine">外线呼出的号码</param>
        /// <returns>存在时返回TRUE，否则返回FALSE</returns>
        public bool IsCurrentConfGroupMemberExistByOutsideLine(string OutsideLine)
        {
            lock (m_lockCurrentGroup)
            {
                // The outside-line number is passed on untrimmed, unlike the extension and CallID
                // checks above.
                return m_CurrentGroup.IsMemberExistByOutsideLine(OutsideLine);
            }
        }
        #endregion
    }
}
