/*
 * Keeps in-memory records of conference calls: details for each call leg, conference groups with
 * an initiator and a member list, and a list of groups looked up by ID. Lookups by call ID, group
 * ID or initiator extension copy the first match into an object the caller passes in and return a
 * bool for success. Updates write into the stored entry in place. Members are matched mainly by
 * comparing GetSelectedExt(false), with separate checks by outside line and by call ID. Each type
 * copies field by field through Copy, and the list types clear themselves before cloning every
 * source entry.
 */
namespace CA.DataStructure
{
    /// <summary>
    /// Holds the call ID, the network and associated calling and called devices, and the event
    /// cause for one call.
    /// </summary>
    public class clsConferenceCallInfo
    {
        public string CallID = string.Empty;
        public string NetworkCallingDevice = string.Empty;
        public string NetworkCalledDevice = string.Empty;
        public string AssociatedCallingDevice = string.Empty;
        public string AssociatedCalledDevice = string.Empty;
        /// <summary>
        /// Until a copy or assignment replaces it, the cause defaults to EC_ResourceAvailable.
        /// </summary>
        public ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause EventCause = ClientEngine.DataStructure.CDataStrucCallStatusEvent.EventCause.EC_ResourceAvailable;

        public clsConferenceCallInfo()
        {
        }

        /// <summary>
        /// If Clone is null, Copy returns at once and the new object keeps its default values.
        /// </summary>
        public clsConferenceCallInfo(clsConferenceCallInfo Clone)
        {
            Copy(Clone);
        }

        public virtual void Copy(clsConferenceCallInfo Clone)
        {
            if (Clone == null)
                return;

            CallID = Clone.CallID;
            NetworkCallingDevice = Clone.NetworkCallingDevice;
            NetworkCalledDevice = Clone.NetworkCalledDevice;
            AssociatedCallingDevice = Clone.AssociatedCallingDevice;
            AssociatedCalledDevice = Clone.AssociatedCalledDevice;
            EventCause = Clone.EventCause;
        }

        /// <summary>
        /// Compares all six fields with exact string equality and no trimming, so " 12" and "12"
        /// count as different call IDs.
        /// </summary>
        public bool IsEqual(clsConferenceCallInfo x)
        {
            if (x.CallID == CallID && x.NetworkCallingDevice == NetworkCallingDevice && x.NetworkCalledDevice == NetworkCalledDevice && x.AssociatedCallingDevice == AssociatedCallingDevice && x.AssociatedCalledDevice == AssociatedCalledDevice && x.EventCause == EventCause)
                return true;
            else
                return false;
        }
    };

    public class clsConferenceCallInfos : System.Collections.Generic.List<clsConferenceCallInfo>
    {
        /// <summary>
        /// Trims both sides before comparing, so a stored "123 " matches a lookup for "123".
        /// </summary>
        private bool FindByCallID(clsConferenceCallInfo e, string CallID)
        {
            if (e.CallID.Trim().Equals(CallID.Trim()))
                return true;
            else
                return false;
        }

        public bool IsCallIDExist(string CallID)
        {
            // FindIndex returns -1 when nothing matches, which maps to false.
            return FindIndex(e => FindByCallID(e, CallID)) == -1 ? false : true;
        }

        /// <summary>
        /// On success, the first entry with a matching call ID is copied into info. On failure,
        /// info is left unchanged.
        /// </summary>
        public bool GetInfoByCallID(string CallID, clsConferenceCallInfo info)
        {
            clsConferenceCallInfo o = Find(e => FindByCallID(e, CallID));
            if (o != null)
            {
                info.Copy(o);
                return true;
            }
            else
                return false;
        }

        public virtual void Copy(clsConferenceCallInfos infos)
        {
            // Clearing first makes the list hold only the clones of infos. Each entry is a new
            // object, so later edits to the source entries do not reach these ones.
            Clear();

            for (int i = 0; i < infos.Count; i++)
            {
                clsConferenceCallInfo clone = new clsConferenceCallInfo(infos[i]);
                Add(clone);
            }
        }
    }


    /// <summary>
    /// One conference with its ID, name, PIN, mode, status, initiator and member list, plus two
    /// flags. The group-list type looks groups up by ID or by initiator extension.
    /// </summary>
    public class clsConferenceGroup
    {
        public int ID = 0;
        public string Name = string.Empty;
        /// <summary>
        /// 会议中带PIN码的系列号，此PIN码是用带发起者TLN的系列号。同时用作自动入会与会议是否已经结束的判断。
        /// </summary>
        public string PIN = string.Empty;
        /// <summary>
        /// 會議組類型(Create/Join)
        /// </summary>
        public ClientEngine.DataStructure.CDataStrucMain.GroupCallMode GroupMode = ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.AT_Null;
        /// <summary>
        /// 會議狀態
        /// </summary>
        public ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus Status = ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus.GS_NIL;

        /// <summary>
        /// 會議發起人
        /// </summary>
        public clsConferenceUser Initiator = new clsConferenceUser();

        /// <summary>
        /// 會議內步人數資訊
        /// </summary>
        public clsConferenceUsers Members = new clsConferenceUsers();

        /// <summary>
        /// Clear resets these to false and true, and UpdateGroupStatusByID resets
        /// HasMemberConnected when the status becomes GS_NIL.
        /// </summary>
        public bool HasMemberConnected = false;
        public bool IsAllowJoin = true;

        public clsConferenceGroup()
        {
        }

        /// <summary>
        /// Clone
        /// </summary>
        public clsConferenceGroup(clsConferenceGroup Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Copy
        /// </summary>
        public virtual void Copy(clsConferenceGroup Clone)
        {
            if (Clone == null)
                return;

            this.ID = Clone.ID;
            this.Name = Clone.Name;
            this.PIN = Clone.PIN;
            this.Status = Clone.Status;
            // Initiator and Members are filled through their own Copy, so this group keeps the
            // same Initiator and Members objects instead of sharing Clone's.
            this.Initiator.Copy(Clone.Initiator);
            this.Members.Copy(Clone.Members);
            this.GroupMode = Clone.GroupMode;
            this.HasMemberConnected = Clone.HasMemberConnected;
            this.IsAllowJoin = Clone.IsAllowJoin;
        }

        /// <summary>
        /// ID is not reset. Initiator and Members are replaced by new objects, so any reference
        /// held to the old ones no longer tracks this group.
        /// </summary>
        public void Clear()
        {
            this.Name = string.Empty;
            this.PIN = string.Empty;
            this.Status = ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus.GS_NIL;
            this.Initiator = new clsConferenceUser();
            this.Members = new clsConferenceUsers();
            this.GroupMode = ClientEngine.DataStructure.CDataStrucMain.GroupCallMode.AT_Null;
            this.HasMemberConnected = false;
            this.IsAllowJoin = true;
        }

        /// <summary>
        /// 加入與會成員
        /// </summary>
        public bool AddMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool IsFind = false;

            for (int i = 0; i < this.Members.Count; i++)
            {
                // The member is copied into a temporary object that is used only for the
                // comparison.
                clsConferenceUser o = new clsConferenceUser(this.Members[i]);

                if (o.GetSelectedExt(false).Equals(User.GetSelectedExt(false)))
                {
                    IsFind = true;
                    break;
                }
            }

            // A user whose GetSelectedExt(false) value is already present is rejected. Otherwise
            // the given object itself is stored, not a copy of it.
            if (IsFind)
                return false;
            else
                this.Members.Add(User);

            return true;
        }

        /// <summary>
        /// 移除與會成員
        /// </summary>
        public bool RemoveMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool IsFind = false;

            for (int i = 0; i < this.Members.Count; i++)
            {
                clsConferenceUser o = new clsConferenceUser(this.Members[i]);

                if (o.GetSelectedExt(false).Equals(User.GetSelectedExt(false)))
                {
                    IsFind = true;
                    // Only the first match is removed. The break also stops the loop before the
                    // shifted indices could be read.
                    this.Members.RemoveAt(i);
                    break;
                }
            }

            return IsFind;
        }

        /// <summary>
        /// Replace member
        /// </summary>
        public bool ReplaceMember(int i, clsConferenceUser User)
        {
            // Returns false for an index past the end and does not check for a negative index.
            if (i >= this.Members.Count)
                return false;

            if (User == null)
                return false;

            // Overwrites the existing member in place, so the list keeps the same object at index
            // i.
            this.Members[i].Copy(User);

            return true;
        }

        /// <summary>
        /// Get member from conference group equals clsConferenceUser
        /// </summary>
        public bool GetMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool IsFind = false;

            foreach (clsConferenceUser o in this.Members)
            {
                if (User.GetSelectedExt(false).Equals(o.GetSelectedExt(false)))
                {
                    IsFind = true;
                    // The stored member's data is copied back into the caller's User object, which
                    // is how the match is returned.
                    User.Copy(o);
                    break;
                }
            }

            return IsFind;
        }

        /// <summary>
        /// 檢查會議中是否已經存在參與者
        /// </summary>
        public bool IsMemberExist(clsConferenceUser User)
        {
            if (User == null)
                return false;

            bool b = false;

            // A user with a non-empty outside line always gives false, whatever the member list
            // holds. IsMemberExistByOutsideLine checks that case.
            if (!string.IsNullOrEmpty(User.GetOutsideLine()))
                return b;

            foreach (clsConferenceUser o in this.Members)
            {
                // A user with an empty GetSelectedExt(false) value never matches, even against a
                // member whose value is also empty.
                if (!string.IsNullOrEmpty(User.GetSelectedExt(false)))
                    if (User.GetSelectedExt(false).Equals(o.GetSelectedExt(false)))
                    {
                        b = true;
                        break;
                    }
            }
            return b;
        }

        /// <summary>
        /// 檢查會議中是否已經存在參與者
        /// </summary>
        public bool IsMemberExistByOutsideLine(string OutsideLine)
        {
            bool b = false;

            foreach (clsConferenceUser o in this.Members)
            {
                // Compares without trimming either side.
                if (o.GetOutsideLine().Equals(OutsideLine))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// 檢查會議中是否已經存在參與者
        /// </summary>
        public bool IsMemberExist(string SelectedExt)
        {
            bool b = false;

            foreach (clsConferenceUser o in this.Members)
            {
                // Only the argument is trimmed. The member's value is compared as returned.
                if (o.GetSelectedExt(false).Equals(SelectedExt.Trim()))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// 根据CallID检查会议中是否存在与会者
        /// </summary>
        public bool IsMemberExistByCallID(string CallID)
        {
            bool b = false;

            foreach (clsConferenceUser o in this.Members)
            {
                // Both call IDs are trimmed. A member with no call yet has an empty ID, which
                // matches only an empty or blank argument.
                if (o.CallInfo.CallID.Trim().Equals(CallID.Trim()))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// Finds the first member whose GetSelectedExt(false) ends or starts with the trimmed
        /// SelectedExt, and sets OfficePhone or the ref output depending on the case.
        /// </summary>
        public bool IsCurrentConfGroupMemberExistFromConfGroupMemberList(string SelectedExt, ref string ActualExtensionFromMemberList)
        {
            bool b = false;

            foreach (clsConferenceUser o in this.Members)
            {
                // Suffix case, for members with no call only. For example, a member value of
                // "88123" with SelectedExt "123" matches here, and its OfficePhone becomes "123".
                // The suffix test runs before the prefix test for each member.
                if (o.GetSelectedExt(false).EndsWith(SelectedExt.Trim()) && string.IsNullOrEmpty(o.CallInfo.CallID))
                {
                    o.OfficePhone = SelectedExt;
                    b = true;
                    break;
                }

                if (o.GetSelectedExt(false).StartsWith(SelectedExt.Trim()))
                {
                    if (!string.IsNullOrEmpty(o.CallInfo.CallID))//如果有通话，可能此携带的短号跟原始的短号同冲突，比实际短号要短，导致会议以下操作无法执行。
                        continue;

                    // Prefix case. With a member value of "12345" and SelectedExt "123", the
                    // stored value is longer, so ActualExtensionFromMemberList receives the
                    // member's OfficePhone and the member is not changed. If the lengths are
                    // equal, OfficePhone is overwritten with SelectedExt.
                    // ActualExtensionFromMemberList is left untouched in every other path.
                    if (o.GetSelectedExt(false).Length > SelectedExt.Length)
                        ActualExtensionFromMemberList = o.OfficePhone;
                    else
                        o.OfficePhone = SelectedExt;

                    b = true;
                    break;
                }
            }

            return b;
        }

        /// <summary>
        /// Counts the members whose FlowStatus is CF_Join. The result is true once the count
        /// reaches 7, so 6 joined members give false and 7 or more give true. An empty list gives
        /// false.
        /// </summary>
        public bool IsReachMaximumUnmute
        {
            get
            {
                if (Members.Count == 0)
                    return false;

                int count = 0;

                foreach (clsConferenceUser o in Members)
                {
                    if (o.FlowStatus == ClientEngine.DataStructure.CDataStrucMain.ConfFlowStatus.CF_Join)
                        count++;
                }

                if (count < 7)
                    return false;
                else
                    return true;
            }
        }
    }

    /// <summary>
    /// A list of conference groups. It has no access modifier, so it is internal to the assembly,
    /// and it uses the ID field as the lookup key.
    /// </summary>
    class clsConferenceGroups : System.Collections.Generic.List<clsConferenceGroup>
    {
        private bool FindByGroupID(clsConferenceGroup e, int GroupID)
        {
            if (e.ID == GroupID)
                return true;
            else
                return false;
        }

        private bool FindByInitiatorExtensionNo(clsConferenceGroup e, string ExtensionNo)
        {
            // Only the stored initiator extension is trimmed. An argument with surrounding spaces
            // never matches.
            if (e.Initiator.OfficePhone.Trim().Equals(ExtensionNo))
                return true;
            else
                return false;
        }

        /// <summary>
        /// The first group with a matching ID is copied into info. If there is no match, info is
        /// left unchanged and the result is false.
        /// </summary>
        public bool GetGroupByID(int GroupID, clsConferenceGroup info)
        {
            clsConferenceGroup o = Find(e => FindByGroupID(e, GroupID));
            if (o != null)
            {
                info.Copy(o);
                return true;
            }
            else
                return false;
        }

        public bool GetGroupByInitiatorExtensionNo(string ExtensionNo, clsConferenceGroup info)
        {
            clsConferenceGroup o = Find(e => FindByInitiatorExtensionNo(e, ExtensionNo));
            if (o != null)
            {
                info.Copy(o);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Copies info into the stored group in place, including its ID, so a caller that passes a
        /// different ID in info changes the key of that group.
        /// </summary>
        public bool UpdateGroupByID(int GroupID, clsConferenceGroup info)
        {
            int i = FindIndex(e => FindByGroupID(e, GroupID));

            if (i != -1)
            {
                this[i].Copy(info);
                return true;
            }
            else
                return false;
        }

        public bool UpdateGroupStatusByID(int GroupID, ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus Status)
        {
            int i = FindIndex(e => FindByGroupID(e, GroupID));

            if (i != -1)
            {
                this[i].Status = Status;
                // Setting the status to GS_NIL also clears HasMemberConnected, and any other
                // status leaves that flag unchanged.
                if (Status == ClientEngine.DataStructure.CDataStrucMain.ConfGroupStatus.GS_NIL)
                    this[i].HasMemberConnected = false;
                return true;
            }
            else
                return false;
        }

        public bool UpdateGroupCallConnectedByID(int GroupID, bool IsCallConnected)
        {
            int i = FindIndex(e => FindByGroupID(e, GroupID));

            if (i != -1)
            {
                this[i].HasMemberConnected = IsCallConnected;
                return true;
            }
            else
                return false;
        }
    }
}
