/*
 * Builds one combined member list from the buffered UM group members and VM group members, tags
 * each member with its group type, and looks members up by dialing number. The list is static and
 * is built only by the first constructor call, so later changes to the buffered lists are not seen
 * by later instances. A member found here can then be resolved to its group through
 * VoiceMailController, which chooses the group source.
 */
using System;
using System.Collections.Generic;
using GlobalData;

namespace CA.Common
{
    internal class VmGroupMemberController
    {
        /// <summary>
        /// Shared across instances; UM group members are added first, so when a number appears in
        /// both lists TryGetVmGroupMember returns the UM entry.
        /// </summary>
        private static List<VoiceMailMember> _vmMemberList;

        public VmGroupMemberController()
        {
            if (_vmMemberList == null)
            {
                InitializeVMGroupMember();
            }
        }

        private void InitializeVMGroupMember()
        {
            _vmMemberList = new List<VoiceMailMember>();
            _vmMemberList.AddRange(LoadUMGMemberList());
            _vmMemberList.AddRange(LoadVMGMemberList());
        }

        private List<VoiceMailMember> LoadUMGMemberList()
        {
            List<VoiceMailMember> umgGroupList = new List<VoiceMailMember>();

            // A null buffer yields an empty list rather than null, so the AddRange calls in
            // InitializeVMGroupMember still work.
            if (CA.Main.CDataBuffer.lstUMGroupMember == null)
            {
                return umgGroupList;
            }

            foreach (var umgMember in CA.Main.CDataBuffer.lstUMGroupMember)
            {
                VoiceMailMember tmpMailGroup = new VoiceMailMember();

                tmpMailGroup.DialingNumber = umgMember.dialingNumber;
                tmpMailGroup.GrpDialingNumber = umgMember.grpDialingNumber;
                tmpMailGroup.Type = VoiceMailController.VoiceMailType.UMGroup;

                umgGroupList.Add(tmpMailGroup);
            }

            return umgGroupList;
        }

        private List<VoiceMailMember> LoadVMGMemberList()
        {
            List<VoiceMailMember> vmgGroupList = new List<VoiceMailMember>();

            if (CA.Main.CDataBuffer.lstVMGroupMember == null)
            {
                return vmgGroupList;
            }

            foreach (var vmMember in CA.Main.CDataBuffer.lstVMGroupMember)
            {
                VoiceMailMember tmpMailGroup = new VoiceMailMember();

                tmpMailGroup.DialingNumber = vmMember.dialingNumber;
                tmpMailGroup.GrpDialingNumber = vmMember.grpDialingNumber;
                tmpMailGroup.Type = VoiceMailController.VoiceMailType.VMGroup;

                vmgGroupList.Add(tmpMailGroup);
            }

            return vmgGroupList;
        }

        public bool TryGetVmGroupMember(string extensionNumber, out VoiceMailMember voiceMailMember)
        {
            voiceMailMember = null;

            if (string.IsNullOrEmpty(extensionNumber))
            {
                return false;
            }

            foreach (var loadedVM in _vmMemberList)
            {
                if (loadedVM.DialingNumber.Equals(extensionNumber))
                {
                    voiceMailMember = loadedVM;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Two-step lookup: the member's own number gives its group dialing number, which a new
        /// VoiceMailController then resolves. The result is false if either step fails.
        /// </summary>
        public bool TryGetVMGFromGroupMember(string extensionNumber, out VoiceMailGroup voiceMailGroup)
        {
            voiceMailGroup = null;

            if (string.IsNullOrEmpty(extensionNumber))
            {
                return false;
            }

            VoiceMailMember memberItem = new VoiceMailMember();
            if (TryGetVmGroupMember(extensionNumber, out memberItem))
            {
                VoiceMailController VMController = new VoiceMailController();
                if (VMController.TryGetVoiceMailGroup(memberItem.GrpDialingNumber, out voiceMailGroup))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
