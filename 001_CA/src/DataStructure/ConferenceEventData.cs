using System;

namespace CA.DataStructure
{
    /// <summary>
    /// A pending request to join another extension's conference room: the room's group number, the
    /// initiator's server and extension, and whether the initiator is logged in to CA.
    /// </summary>
    public class JoinInviteInfo
    {
        public int GroupNo = 0;
        public int ServerType = ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer;
        public string Extension = string.Empty;
        public string PBXAccessCode = string.Empty;
        public bool IsLogin = false;

        public JoinInviteInfo()
        {
        }

        public JoinInviteInfo(int groupNo, int serverType, string extension, string pbxAccessCode)
        {
            GroupNo = groupNo;
            ServerType = serverType;
            Extension = extension == null ? string.Empty : extension;
            PBXAccessCode = pbxAccessCode == null ? string.Empty : pbxAccessCode;
        }

        public void Copy(JoinInviteInfo Clone)
        {
            if (Clone == null)
                return;

            GroupNo = Clone.GroupNo;
            ServerType = Clone.ServerType;
            Extension = Clone.Extension;
            PBXAccessCode = Clone.PBXAccessCode;
            IsLogin = Clone.IsLogin;
        }
    }

    /// <summary>
    /// Requests to CMain about the conference windows.
    /// </summary>
    public class ConfRoomStruct1 : EventArgs
    {
        public enum EVENTTYPE
        {
            /// <summary>Open the conference setting (edit) window.</summary>
            OPENCONFEDIT,
            /// <summary>End the running conference from its room window.</summary>
            NORMALCLOSECONF
        }

        public EVENTTYPE EventType = EVENTTYPE.OPENCONFEDIT;
    }

    /// <summary>
    /// Events for the conference room window.
    /// </summary>
    public class ConfRoomStruct2 : EventArgs
    {
        public enum EVENTTYPE
        {
            /// <summary>The current group's information (name, status, mode) was refreshed.</summary>
            GETCONFGROUP,
            /// <summary>Re-run the room's timed checks (ringing members, room state).</summary>
            EXECUTETIMER
        }

        public EVENTTYPE EventType = EVENTTYPE.GETCONFGROUP;
    }

    /// <summary>
    /// Events for the conference setting (edit) window.
    /// </summary>
    public class ConfSettingStruct : EventArgs
    {
        public enum EVENTTYPE
        {
            /// <summary>Add User to the edited setting.</summary>
            ADDMEMBER
        }

        public EVENTTYPE EventType = EVENTTYPE.ADDMEMBER;
        public clsConferenceUser User = new clsConferenceUser();
    }

    /// <summary>
    /// Events for the conference management window raised by the other conference windows.
    /// </summary>
    public class ConfManagementStruct2 : EventArgs
    {
        public enum EVENTTYPE
        {
            /// <summary>A conference window was opened or closed.</summary>
            UICHANGED
        }

        public EVENTTYPE EventType = EVENTTYPE.UICHANGED;
    }

    /// <summary>
    /// Operations shown in the conference management window: a refresh, or a start / join step for
    /// one room (GroupNo) with the join token when there is one.
    /// </summary>
    public class ConfManagementStruct3
    {
        public enum EVENTTYPE
        {
            REFRESH,
            DELAYREFRESH,
            JOINREQ,
            JOINRSP,
            STARTREQ,
            STARTRSP
        }

        public int GroupNo = 0;
        public CA.Conference.clsConferenceCommToken Token = null;
    }

    /// <summary>
    /// Cancel the pending join requests of one side (the member that asked, or the initiator that
    /// was asked).
    /// </summary>
    public class CancelConfAckEventArgs : EventArgs
    {
        public CA.Conference.clsConferenceCommToken.RequestorType Requestor = CA.Conference.clsConferenceCommToken.RequestorType.Unknown;

        public CancelConfAckEventArgs()
        {
        }

        public CancelConfAckEventArgs(CA.Conference.clsConferenceCommToken.RequestorType requestor)
        {
            Requestor = requestor;
        }
    }
}
