using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace CA.DataStructure
{
    /// <summary>
    /// A contact as a conference member is dialled: its phone numbers, which of them is selected,
    /// the kind of number and the server it lives on.
    /// </summary>
    public class clsUser
    {
        /// <summary>
        /// Kind of the office number: an extension of a phone system, or any other number (stored
        /// as 0 and 1 in cadb_ConferenceGroupMember.ExtensionFlag).
        /// </summary>
        public enum EXTFLAG
        {
            EXTENSION = 0,
            OTHER = 1
        }

        /// <summary>
        /// Index of each number for SetSelectedExt / SelectedIndex (cadb_ConferenceGroupMember.SelectedIndex).
        /// </summary>
        public const int SELECTED_OFFICE = 0;
        public const int SELECTED_MOBILE = 1;
        public const int SELECTED_HOME = 2;
        public const int SELECTED_EXTERNAL = 3;

        public string DisplayName = string.Empty;
        public string OfficePhone = string.Empty;
        public string MobilePhone = string.Empty;
        public string HomePhone = string.Empty;
        public string ExternalPhone = string.Empty;
        public EXTFLAG ExtensionFlag = EXTFLAG.EXTENSION;
        public CA.Main.CEnum.CAContactType CAContactType = (CA.Main.CEnum.CAContactType)1;
        public int ContactIndex = 0;
        /// <summary>
        /// CDataStrucServerInfor.serverType value of the member's server.
        /// </summary>
        public int ServerType = CDataStrucServerInfor.serverType.ownServer;
        public string PBXAccessCode = string.Empty;
        public string ServerID = string.Empty;
        public string ServerIP = string.Empty;
        public bool IsOwnServer = true;

        protected int m_SelectedIndex = SELECTED_OFFICE;

        public clsUser()
        {
        }

        public clsUser(clsUser Clone)
        {
            CopyUser(Clone);
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
        }

        /// <summary>
        /// Selects which number is dialled: 0 office, 1 mobile, 2 home, 3 external. Other values
        /// are ignored.
        /// </summary>
        public void SetSelectedExt(int Index)
        {
            if (Index < SELECTED_OFFICE || Index > SELECTED_EXTERNAL)
                return;

            m_SelectedIndex = Index;
        }

        /// <summary>
        /// The number to dial, as selected by SetSelectedExt. With IsTrim the number is trimmed.
        /// </summary>
        public string GetSelectedExt(bool IsTrim)
        {
            string s;
            switch (m_SelectedIndex)
            {
                case SELECTED_MOBILE: s = MobilePhone; break;
                case SELECTED_HOME: s = HomePhone; break;
                case SELECTED_EXTERNAL: s = ExternalPhone; break;
                default: s = OfficePhone; break;
            }

            if (s == null)
                s = string.Empty;

            return IsTrim ? s.Trim() : s;
        }

        public string GetOfficePhone()
        {
            return OfficePhone == null ? string.Empty : OfficePhone.Trim();
        }

        protected void CopyUser(clsUser Clone)
        {
            if (Clone == null)
                return;

            DisplayName = Clone.DisplayName;
            OfficePhone = Clone.OfficePhone;
            MobilePhone = Clone.MobilePhone;
            HomePhone = Clone.HomePhone;
            ExternalPhone = Clone.ExternalPhone;
            ExtensionFlag = Clone.ExtensionFlag;
            CAContactType = Clone.CAContactType;
            ContactIndex = Clone.ContactIndex;
            ServerType = Clone.ServerType;
            PBXAccessCode = Clone.PBXAccessCode;
            ServerID = Clone.ServerID;
            ServerIP = Clone.ServerIP;
            IsOwnServer = Clone.IsOwnServer;
            m_SelectedIndex = Clone.m_SelectedIndex;
        }
    }

    /// <summary>
    /// A conference member: the user with its call in the conference, the line and flow state,
    /// and the state of a join request.
    /// </summary>
    public class clsConferenceUser : clsUser
    {
        /// <summary>Key used to find a member in the current group.</summary>
        public enum OPERATION
        {
            PRIORITYNO,
            CALLID
        }

        /// <summary>Direction of the member's call, seen from the initiator.</summary>
        public enum CALLFLOWTYPE
        {
            NONE,
            OUTGOING,
            INCOMING
        }

        /// <summary>How the member came into the room.</summary>
        public enum REQUESTTYPE
        {
            NONE,
            NORMAL,
            JOIN
        }

        /// <summary>State of the member's request.</summary>
        public enum REQUEST_OPER
        {
            NONE,
            REQUESTING,
            OK,
            NG
        }

        /// <summary>How a user was matched with a stored member.</summary>
        public enum USERDATAEXISTTYPE
        {
            NONE,
            OUTSIDELINE,
            EXTNUMBER,
            OFFICEPHONE,
            NOEXITNUMBER
        }

        public clsConferenceCallInfo CallInfo = new clsConferenceCallInfo();
        public CDataStrucMain.LineStatus ExtensionStatus = CDataStrucMain.LineStatus.Idle;
        public CDataStrucMain.ConfFlowStatus FlowStatus = CDataStrucMain.ConfFlowStatus.NORMAL_CFSTUS;
        public CALLFLOWTYPE CallFlowType = CALLFLOWTYPE.OUTGOING;
        public REQUESTTYPE RequestType = REQUESTTYPE.NONE;
        public REQUEST_OPER RequestOperation = REQUEST_OPER.NONE;
        public string DirectIn = string.Empty;
        public string OutsideLine = string.Empty;
        public string CallFor = string.Empty;
        public bool IsDisableUnmute = false;

        public clsConferenceUser()
        {
        }

        public clsConferenceUser(clsConferenceUser Clone)
        {
            Copy(Clone);
        }

        /// <summary>
        /// Copies every field; CallInfo is filled in place. A null source leaves this user
        /// unchanged.
        /// </summary>
        public virtual void Copy(clsConferenceUser Clone)
        {
            if (Clone == null)
                return;

            CopyUser(Clone);
            CallInfo.Copy(Clone.CallInfo);
            ExtensionStatus = Clone.ExtensionStatus;
            FlowStatus = Clone.FlowStatus;
            CallFlowType = Clone.CallFlowType;
            RequestType = Clone.RequestType;
            RequestOperation = Clone.RequestOperation;
            DirectIn = Clone.DirectIn;
            OutsideLine = Clone.OutsideLine;
            CallFor = Clone.CallFor;
            IsDisableUnmute = Clone.IsDisableUnmute;
        }

        public bool IsEqual(clsConferenceUser x)
        {
            if (x == null)
                return false;

            return x.DisplayName == DisplayName && x.OfficePhone == OfficePhone && x.MobilePhone == MobilePhone
                && x.HomePhone == HomePhone && x.ExternalPhone == ExternalPhone && x.ExtensionFlag == ExtensionFlag
                && x.CAContactType == CAContactType && x.ContactIndex == ContactIndex && x.ServerType == ServerType
                && x.PBXAccessCode == PBXAccessCode && x.ServerID == ServerID && x.ServerIP == ServerIP
                && x.IsOwnServer == IsOwnServer && x.SelectedIndex == SelectedIndex
                && x.CallInfo.IsEqual(CallInfo) && x.ExtensionStatus == ExtensionStatus && x.FlowStatus == FlowStatus
                && x.CallFlowType == CallFlowType && x.RequestType == RequestType && x.RequestOperation == RequestOperation
                && x.DirectIn == DirectIn && x.OutsideLine == OutsideLine && x.CallFor == CallFor
                && x.IsDisableUnmute == IsDisableUnmute;
        }

        public void SetCallID(string CallID)
        {
            CallInfo.CallID = CallID == null ? string.Empty : CallID.Trim();
        }

        /// <summary>
        /// True once the member's call has an ID.
        /// </summary>
        public bool CheckInitialzedCallID()
        {
            return !string.IsNullOrEmpty(CallInfo.CallID) && CallInfo.CallID.Trim().Length > 0;
        }

        /// <summary>
        /// The outside line the member's call runs on (empty for an extension call).
        /// </summary>
        public string GetOutsideLine()
        {
            return OutsideLine == null ? string.Empty : OutsideLine.Trim();
        }
    }

    /// <summary>
    /// The members of a conference group or setting, matched by the selected number.
    /// </summary>
    public class clsConferenceUsers : List<clsConferenceUser>
    {
        public bool IsMemberExist(clsConferenceUser User)
        {
            if (User == null)
                return false;

            return IsMemberExist(User.GetSelectedExt(false));
        }

        public bool IsMemberExist(string SelectedExt)
        {
            if (string.IsNullOrEmpty(SelectedExt) || string.IsNullOrEmpty(SelectedExt.Trim()))
                return false;

            return FindIndex(e => e.GetSelectedExt(true).Equals(SelectedExt.Trim())) != -1;
        }

        /// <summary>
        /// Removes the first member with the same selected number.
        /// </summary>
        public bool RemoveMember(clsConferenceUser User)
        {
            if (User == null)
                return false;

            int i = FindIndex(e => e.GetSelectedExt(false).Equals(User.GetSelectedExt(false)));
            if (i == -1)
                return false;

            RemoveAt(i);
            return true;
        }

        /// <summary>
        /// Copies the member at Index into User. False when there is none.
        /// </summary>
        public bool GetMember(int Index, clsConferenceUser User)
        {
            if (User == null || Index < 0 || Index >= Count)
                return false;

            User.Copy(this[Index]);
            return true;
        }

        /// <summary>
        /// Overwrites the first member with the same selected number with User.
        /// </summary>
        public bool UpdateMemberInfo(clsConferenceUser User)
        {
            if (User == null)
                return false;

            int i = FindIndex(e => e.GetSelectedExt(false).Equals(User.GetSelectedExt(false)));
            if (i == -1)
                return false;

            this[i].Copy(User);
            return true;
        }

        /// <summary>
        /// Deep copy: the entries of Users are cloned.
        /// </summary>
        public void Copy(clsConferenceUsers Users)
        {
            if (Users == null || ReferenceEquals(Users, this))
                return;

            Clear();
            foreach (clsConferenceUser u in Users)
                Add(new clsConferenceUser(u));
        }
    }

    /// <summary>
    /// A conference setting saved in the user database (cadb_ConferenceGroup and its members).
    /// </summary>
    public class clsDBConferenceGroup
    {
        public int ID = 0;
        public string Name = string.Empty;
        public string PIN = string.Empty;
        public bool IsAllowJoin = true;
        public clsConferenceUsers Members = new clsConferenceUsers();

        public clsDBConferenceGroup()
        {
        }

        public clsDBConferenceGroup(clsDBConferenceGroup Clone)
        {
            Copy(Clone);
        }

        public void Copy(clsDBConferenceGroup Clone)
        {
            if (Clone == null)
                return;

            ID = Clone.ID;
            Name = Clone.Name;
            PIN = Clone.PIN;
            IsAllowJoin = Clone.IsAllowJoin;
            Members.Copy(Clone.Members);
        }

        public void Clear()
        {
            ID = 0;
            Name = string.Empty;
            PIN = string.Empty;
            IsAllowJoin = true;
            Members.Clear();
        }
    }
}
