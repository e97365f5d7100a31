/*
 * Resolves voice mail options to groups from either a server-backed or a PBX-backed source, chosen
 * per instance by CDataBuffer.boIsServerMode. It classifies each option as a listed group,
 * centralized voice mail, manual input or empty. The selected group is cached in a static field
 * shared by all instances and is loaded from the source's saved selection only while that cache is
 * empty. A manually entered extension is checked before the listed groups, and the centralized
 * voice mail feature number is used as a prefix to recognize centralized entries.
 */
using System.Collections.Generic;

namespace CA.Common
{

    internal class VoiceMailController
    {
        public enum VoiceMailType
        {
            UMGroup,
            VMGroup,
            CentralizeVM,
            ManualInput,
            Empty
        }

        /// <summary>
        /// Source of the group list and the saved selection; its concrete type depends on the
        /// server mode at construction.
        /// </summary>
        private VoiceMailGroupBase _voiceMailsGroup;
        private static VoiceMailGroup _selectedVmGroup;
        /// <summary>
        /// The manual-input flag and extension are read once when the instance is built, so later
        /// changes to CData are not reflected in these fields; TryGetSelectedVmOption reads the
        /// extension again itself.
        /// </summary>
        private bool _manualInput;
        private string _manualInputExt;

        public VoiceMailController()
        {
            _manualInput = GlobalData.CData.bIsOwnVM;
            _manualInputExt = string.IsNullOrEmpty(GlobalData.CData.strVMExt)?
                string.Empty : GlobalData.CData.strVMExt;
            if (CA.Main.CDataBuffer.boIsServerMode)
            {
                _voiceMailsGroup = new ServerVoiceMailsGroup();
            }
            else
            {
                _voiceMailsGroup = new PBXVoiceMailGroup();
            }

            // A saved selection that resolves to no listed group caches an empty group instead of
            // null, so Format on it gives an empty string.
            if (_selectedVmGroup == null)
            {
                string selectedVmSetting = _voiceMailsGroup.LoadSelectedVmData();
                if (string.IsNullOrEmpty(selectedVmSetting))
                {
                    _selectedVmGroup = new VoiceMailGroup();
                }
                else
                {
                    _selectedVmGroup = SearchVMGFromList(selectedVmSetting);
                    if (_selectedVmGroup == null)
                    {
                        _selectedVmGroup = new VoiceMailGroup();
                    }
                }
            }
        }

        private VoiceMailGroup SearchVMGFromList(string vmOption)
        {
            if (string.IsNullOrEmpty(vmOption))
            {
                return null;
            }

            VoiceMailGroup tmpVMGroup;
            if (_voiceMailsGroup.TryGetVoiceMailGroup(vmOption, out tmpVMGroup))
            {
                return tmpVMGroup;
            }
            return null;
        }

        /// <summary>
        /// True only when both the extension and the feature number are non-empty and the extension
        /// begins with that number.
        /// </summary>
        private bool StartWithCvmFeatureNumber(string vmExtension)
        {
            if (string.IsNullOrEmpty(vmExtension))
            {
                return false;
            }

            string cvmNumber = GlobalData.CGlobalDialModifier.GetInstance().GetFeatureNum(
                GlobalData.CGlobalDialModifier.MojiType.MAIL_CENTER_ACCESS);
            if (string.IsNullOrEmpty(cvmNumber))
            {
                return false;
            }

            if (vmExtension.StartsWith(cvmNumber))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a group that is not in the source list; its MemberName stays null and its VmType
        /// stays -1.
        /// </summary>
        private VoiceMailGroup GetVMGroupForManualInput(string extensionNumber)
        {
            VoiceMailGroup tmpVMGroup = new VoiceMailGroup();
            tmpVMGroup.DialingNumber = extensionNumber;

            if (StartWithCvmFeatureNumber(extensionNumber))
            {
                tmpVMGroup.Type = VoiceMailType.CentralizeVM;
            }
            else
            {
                tmpVMGroup.Type = VoiceMailType.ManualInput;
            }

            return tmpVMGroup;
        }

        /// <summary>
        /// Checks in this order: empty, listed group, feature-number prefix. Anything else counts
        /// as manual input, so an unlisted extension returns ManualInput.
        /// </summary>
        public VoiceMailType GetMailsGroupType(string vmOption)
        {
            if (string.IsNullOrEmpty(vmOption))
            {
                return VoiceMailType.Empty;
            }

            var vmGroup = SearchVMGFromList(vmOption);
            if (vmGroup != null)
            {
                return vmGroup.Type;
            }

            if (StartWithCvmFeatureNumber(vmOption))
            {
                return VoiceMailType.CentralizeVM;
            }

            return VoiceMailType.ManualInput;
        }

        public List<string> GetMailsGroupListFormatted()
        {
            List<string> retList = new List<string>();

            foreach (var tmpMailGroup in _voiceMailsGroup.VoiceMailGroupList)
            {
                string tmpMailGroupString = Format(tmpMailGroup);
                retList.Add(tmpMailGroupString);
            }

            return retList;
        }

        public bool Contains(string vmOption)
        {
            if (string.IsNullOrEmpty(vmOption))
            {
                return false;
            }

            {//获取 当前选中的 留守电群组
                var vMGItem = SearchVMGFromList(vmOption);
                if (vMGItem != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Order matters: the manual extension wins over a listed group with the same number. For
        /// centralized entries the feature number is put in front before comparing, so with feature
        /// number 88 and extension 201 an entry dialed 88201 matches. Unlike the base lookup,
        /// nothing after a colon is stripped here.
        /// </summary>
        public bool TryGetVoiceMailGroup(string extensionNumber, out VoiceMailGroup vmGroup)
        {//バグ #24015
            vmGroup = null;
            if (string.IsNullOrEmpty(extensionNumber))
            {
                return false;
            }

            //Input Manually
            if (extensionNumber.Equals(_manualInputExt))
            {
                vmGroup = GetVMGroupForManualInput(extensionNumber);
                return true;
            }

            foreach (var member in _voiceMailsGroup.VoiceMailGroupList)
            {
                if (member.DialingNumber.Equals(extensionNumber))
                {
                    vmGroup = member;
                    return true;
                }
                if (member.Type == VoiceMailType.CentralizeVM)
                {
                    string strCentralizeVMNo = GlobalData.CGlobalDialModifier.GetInstance().
                                                GetFeatureNum(GlobalData.CGlobalDialModifier.MojiType.MAIL_CENTER_ACCESS);
                    if (!string.IsNullOrEmpty(strCentralizeVMNo) && member.DialingNumber.Equals(strCentralizeVMNo + extensionNumber))
                    {//#12295 Stop partially meets the conditions must be strictly controlled and returns directly 
                        vmGroup = member;
                        return true;
                    }
                }
            }

            return false;
        }

        public bool TryGetSelectedVmOption(out VoiceMailGroup voiceMailGroup)
        {
            voiceMailGroup = null;

            // Uses the current CData.strVMExt, not the value captured in the constructor.
            if (_manualInput)
            {//bug 29087
                voiceMailGroup = GetVMGroupForManualInput(GlobalData.CData.strVMExt);
                return true;
            }

            string loadedSelectedVm = _voiceMailsGroup.LoadSelectedVmData();
            if (string.IsNullOrEmpty(loadedSelectedVm))
            {
                return false;
            }

            {//获取 当前选中的 留守电群组
                // The saved selection is compared with the formatted cache, 'number : name', and a
                // match returns the cache without a list search.
                string selectedOption = string.Empty;
                if (_selectedVmGroup != null)
                {
                    selectedOption = Format(_selectedVmGroup);
                }

                if (loadedSelectedVm.Equals(selectedOption))
                {
                    voiceMailGroup = _selectedVmGroup;
                    return true;
                }
            }

            {//获取 要加载的 留守电群组
                // The search keeps only the text before the first colon, so '301 : Sales' looks up
                // 301; a hit replaces the cached selection for every instance.
                voiceMailGroup = SearchVMGFromList(loadedSelectedVm);
                if (voiceMailGroup != null)
                {
                    _selectedVmGroup = voiceMailGroup;
                    return true;
                }
            }

            return false;
        }

        public void Initialize()
        {
            _voiceMailsGroup.InitializeVoiceMailGroupList();
        }

        /// <summary>
        /// The colon split in the base lookup reverses this format; a group with no dialing number
        /// formats as an empty string.
        /// </summary>
        public static string Format(VoiceMailGroup voiceMailGroup)
        {
            if (voiceMailGroup == null || string.IsNullOrEmpty(voiceMailGroup.DialingNumber))
            {
                return string.Empty;
            }

            return string.Format("{0} : {1}", voiceMailGroup.DialingNumber, voiceMailGroup.MemberName);
        }
    }
}
