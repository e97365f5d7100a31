using System.Collections.Generic;

using ClientEngine.DataStructure;

namespace CA.DataAccess
{
    /// <summary>
    /// The extension-group members of one networked server, looked up by the number dialled
    /// from this server (the server's PBX code in front of the extension when it has one).
    /// </summary>
    internal class clsExtensionGroupMembers
    {
        private readonly List<CDataStructGetListMember.ExtensionGroupMember> m_List;

        public clsExtensionGroupMembers(List<CDataStructGetListMember.ExtensionGroupMember> list)
        {
            m_List = list ?? new List<CDataStructGetListMember.ExtensionGroupMember>();
        }

        /// <summary>
        /// Finds the member whose number, after the PBX code, is DeviceNo and copies it into Info.
        /// </summary>
        public bool GetInfoByDeviceNo(string DeviceNo, string PBXCode, CDataStructGetListMember.ExtensionGroupMember Info)
        {
            if (string.IsNullOrEmpty(DeviceNo))
            {
                return false;
            }
            string strPBXCode = PBXCode ?? string.Empty;
            foreach (CDataStructGetListMember.ExtensionGroupMember member in m_List)
            {
                if (member != null && strPBXCode + member.deviceNumber == DeviceNo)
                {
                    if (Info != null)
                    {
                        Info.deviceNo = member.deviceNo;
                        Info.deviceNumber = member.deviceNumber;
                        Info.extGroupNo = member.extGroupNo;
                        Info.memberName = member.memberName;
                        Info.numberOfBch = member.numberOfBch;
                        Info.psNo = member.psNo;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
