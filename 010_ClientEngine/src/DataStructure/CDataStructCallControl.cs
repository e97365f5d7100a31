/*
 * Declares one nested answer class per call-control or feature request. All of them except
 * CallInfo derive from CDataStrucMain.CommonReturn, so a caller reads the shared outcome fields
 * the same way whatever the request. Classes with no body of their own, such as TransferCall,
 * SplitCall and most feature answers, carry only those shared fields. GetCallInfo is the one
 * answer that holds a collection, built from CallInfo entries. The types hold public fields and no
 * behaviour, so a field left unset keeps its default: null for strings, zero for numbers and the
 * zero value for enums.
 */
namespace ClientEngine.DataStructure
{
    using System.Collections.Generic;

    /// <summary>
    /// Answers to the call-control requests. Every answer carries the request's result, id and server (CommonReturn); CallID is the call the request concerned or set up.
    /// </summary>
    public class CDataStructCallControl
    {
        #region Calls
        /// <summary>
        /// MakeCall and SendDTMF are the only answers here that also record a
        /// CDataStrucMain.RequestType next to the inherited result fields.
        /// </summary>
        public class MakeCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
            public CDataStrucMain.RequestType requestType;
        }

        public class AnswerCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        /// <summary>
        /// ClearConnection alone pairs CallID with an integer RequestID of its own, in addition to
        /// whatever it inherits from CommonReturn.
        /// </summary>
        public class ClearConnection : CDataStrucMain.CommonReturn
        {
            public string CallID;
            public int RequestID;
        }

        public class DialDigits : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class HoldCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class RetrieveCall : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class PrepareTransfer : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class TransferCall : CDataStrucMain.CommonReturn
        {
        }

        public class PrepareConference : CDataStrucMain.CommonReturn
        {
            public string CallID;
            public string initiatedCallInfo;
        }

        /// <summary>
        /// ConferenceCall names its call conferenceCallID rather than CallID, so code reading
        /// CallID from these answers cannot treat this one the same way.
        /// </summary>
        public class ConferenceCall : CDataStrucMain.CommonReturn
        {
            public string conferenceCallID;
            public string orgCallNumber;
        }

        public class SplitCall : CDataStrucMain.CommonReturn
        {
        }

        public class TransferToVM : CDataStrucMain.CommonReturn
        {
            public string CallID;
        }

        public class SendDTMF : CDataStrucMain.CommonReturn
        {
            public CDataStrucMain.RequestType requestType;
        }

        public class SendFlash : CDataStrucMain.CommonReturn
        {
        }

        /// <summary>
        /// CallInfo does not derive from CommonReturn; it is one entry of GetCallInfo and has no
        /// result fields of its own.
        /// </summary>
        public class CallInfo
        {
            public string CallID;
            public string deviceCallNo;
            public CDataStrucMain.LocalConnectionState localCallState;
        }

        public class GetCallInfo : CDataStrucMain.CommonReturn
        {
            /// <summary>
            /// Initialised to an empty list, so a newly built GetCallInfo exposes no null list, and
            /// an answer with no calls just leaves Count at zero.
            /// </summary>
            public List<CallInfo> listCallInfo = new List<CallInfo>();
        }

        #endregion

        #region Features
        public class CallWaiting : CDataStrucMain.CommonReturn
        {
        }

        public class DNDOverride : CDataStrucMain.CommonReturn
        {
        }

        public class CallBack : CDataStrucMain.CommonReturn
        {
        }

        public class CallBackInvoke : CDataStrucMain.CommonReturn
        {
        }

        /// <summary>
        /// LeaveMessageWaiting is the only feature answer with a field beyond CommonReturn, the
        /// number held in tergetCallNo.
        /// </summary>
        public class LeaveMessageWaiting : CDataStrucMain.CommonReturn
        {
            public string tergetCallNo;
        }

        public class DeleteMessageWaiting : CDataStrucMain.CommonReturn
        {
        }

        public class CallPickup : CDataStrucMain.CommonReturn
        {
        }

        public class ParkCall : CDataStrucMain.CommonReturn
        {
        }

        public class ParkRetrieve : CDataStrucMain.CommonReturn
        {
        }

        public class DoorOpen : CDataStrucMain.CommonReturn
        {
        }

        public class TollChange : CDataStrucMain.CommonReturn
        {
        }

        public class RedirectCall : CDataStrucMain.CommonReturn
        {
        }

        public class ListenIn : CDataStrucMain.CommonReturn
        {
        }

        public class BusyOverride : CDataStrucMain.CommonReturn
        {
        }

        public class TakeOver : CDataStrucMain.CommonReturn
        {
        }

        public class TwoWayRec : CDataStrucMain.CommonReturn
        {
        }

        public class ButtonPress : CDataStrucMain.CommonReturn
        {
        }
        #endregion
    }
}
