using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace CA.DataStructure
{
    /// <summary>
    /// The extension-group members of a server (as the network cache keeps them), looked up by
    /// the number dialled to reach them: the server's PBX access code followed by the member's
    /// device number.
    /// </summary>
    public class clsExtensionGroupMembers : List<CDataStructGetListMember.ExtensionGroupMember>
    {
        public clsExtensionGroupMembers()
        {
        }

        public clsExtensionGroupMembers(IEnumerable<CDataStructGetListMember.ExtensionGroupMember> Members) : base(Members)
        {
        }

        /// <summary>
        /// Copies the member dialled as DeviceNo (PBXCode + its device number; no code: the
        /// device number alone) into info. False when no member matches; info is then unchanged.
        /// </summary>
        public bool GetInfoByDeviceNo(string DeviceNo, string PBXCode, CDataStructGetListMember.ExtensionGroupMember info)
        {
            if (string.IsNullOrEmpty(DeviceNo) || info == null)
                return false;

            string code = PBXCode == null ? string.Empty : PBXCode.Trim();
            string number = DeviceNo.Trim();

            foreach (CDataStructGetListMember.ExtensionGroupMember m in this)
            {
                if (m == null || string.IsNullOrEmpty(m.deviceNumber))
                    continue;

                if ((code + m.deviceNumber.Trim()).Equals(number))
                {
                    info.deviceNo = m.deviceNo;
                    info.deviceNumber = m.deviceNumber;
                    info.extGroupNo = m.extGroupNo;
                    info.memberName = m.memberName;
                    info.numberOfBch = m.numberOfBch;
                    info.psNo = m.psNo;
                    return true;
                }
            }

            return false;
        }
    }
}
