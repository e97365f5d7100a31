using System.Collections.Generic;
using ClientEngine.DataStructure;

namespace GlobalData
{
    /// <summary>
    /// The PBX lists acquired at login that the call screens look numbers up in, keyed by the
    /// extension or group number.
    /// </summary>
    public static class CAcqInfo
    {
        public static Dictionary<string, CDataStructGetListMember.ExtensionGroupMember> ExtensionGroupMemberDictionary = null;
        public static Dictionary<string, CDataStructGetListMember.IncomingGroupList> IncomingGroupDictionary = null;
        public static Dictionary<string, List<string>> IncomingGroupMemberDictionary = null;
    }
}
