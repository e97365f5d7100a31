/*
 * Data holder pairing a member's dialing number with its group's dialing number and type.
 */
using System;

namespace CA.Common
{
    internal class VoiceMailMember
    {
        public string DialingNumber;
        public string GrpDialingNumber;
        public VoiceMailController.VoiceMailType Type = VoiceMailController.VoiceMailType.Empty;
    }
}
