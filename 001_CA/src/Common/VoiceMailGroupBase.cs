/*
 * Defines the contract for a voice mail group source, covering its list, its saved selection and
 * list initialization, with helpers shared by the concrete sources. LoadVMGroupList converts the
 * buffered VM groups and skips any without a dialing number. TryGetVoiceMailGroup matches an
 * option exactly against the current list.
 */
using System;
using System.Collections.Generic;
using GlobalData;

namespace CA.Common
{
    internal abstract class VoiceMailGroupBase
    {
        public abstract List<VoiceMailGroup> VoiceMailGroupList { get; }
        public abstract string LoadSelectedVmData();
        public abstract void InitializeVoiceMailGroupList();

        internal List<VoiceMailGroup> LoadVMGroupList()
        {
            List<VoiceMailGroup> vmGroupList = new List<VoiceMailGroup>();

            if (CA.Main.CDataBuffer.lstVMGroupList == null)
            {
                return vmGroupList;
            }

            foreach (var vmGroup in CA.Main.CDataBuffer.lstVMGroupList)
            {
                if (string.IsNullOrEmpty(vmGroup.dialingNumber))
                {//bugfix#27046 why add content is empty data
                    continue;
                }

                VoiceMailGroup tmpMailGroup = new VoiceMailGroup();

                tmpMailGroup.DialingNumber = vmGroup.dialingNumber;
                tmpMailGroup.MemberName = vmGroup.memberName;
                tmpMailGroup.VmType = vmGroup.vmType;
                tmpMailGroup.Type = VoiceMailController.VoiceMailType.VMGroup;

                vmGroupList.Add(tmpMailGroup);
            }

            return vmGroupList;
        }

        public bool TryGetVoiceMailGroup(string vmExt, out VoiceMailGroup vmGroup)
        {
            vmGroup = null;

            if (string.IsNullOrEmpty(vmExt))
            {
                return false;
            }

            // Options in the form 'number : name' are cut to the trimmed text before the first
            // colon, so '301 : Sales' matches dialing number 301; other options must match
            // exactly.
            if (vmExt.Contains(":"))
            {//バグ #24015
                vmExt = FilterGroupName(vmExt);
            }

            foreach (var member in VoiceMailGroupList)
            {
                if (vmExt.Equals(member.DialingNumber))
                {
                    vmGroup = member;
                    return true;
                }
            }

            return false;
        }

        private string FilterGroupName(string filterString)
        {
            // Split always returns at least one element; an option that starts with a colon
            // reduces to an empty string.
            string[] temp = filterString.Split(':');
            filterString = temp[0].Trim();
            return filterString;
        }
    }
}
