using System;
using CA.Common;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace CA.Main
{
    /// <summary>
    /// The mail-client add-in asks the CA to call a number (of the server asscId, as phoneType).
    /// </summary>
    internal class MakeCallEvtArgs : EventArgs
    {
        public int asscId;
        public PhoneType phoneType;
        public string outgoingNumber = string.Empty;
        public string name = string.Empty;
    }

    /// <summary>
    /// The add-in works a call: service names the request ("AnswerCall", "HangUp",
    /// "RedirectCall", "TransferCall", "HoldCall", "ParkCall", "RecordToVM", "TransferToVM",
    /// "WriteToMemo", "RetrieveCall"), callId the call and, for a transfer, destination where it goes.
    /// </summary>
    internal class CallServiceEvtArgs : EventArgs
    {
        public string service = string.Empty;
        public string callId = string.Empty;
        public string destination = string.Empty;
    }

    /// <summary>
    /// One contact's presence for the add-in: extension, its server, the CA's presence kind and
    /// the contact's CA login, phone, absent message and FWD/DND state.
    /// </summary>
    internal class PresenceServiceEvtArgs : EventArgs
    {
        public string extensionNumber = string.Empty;
        public int pbxAssocId;
        public CEnum.PresenceStatus presenceType;
        public NetworkStatus presenceStatus;
    }
}
