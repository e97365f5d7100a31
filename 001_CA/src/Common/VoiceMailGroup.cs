/*
 * Data holder for a voice mail group; VmType defaults to -1 and Type to Empty.
 */
using System;

namespace CA.Common
{
    internal class VoiceMailGroup
    {
        public string DialingNumber;
        public string MemberName;
        public int VmType = -1;
        public VoiceMailController.VoiceMailType Type = VoiceMailController.VoiceMailType.Empty;
    }
}
