/*
 * Plain data carriers for call status events, with one nested class per event kind. Each event
 * class derives from CallStatusEventBase, so a handler can read status, cause, local connection
 * state and ascId the same way before it looks at the kind-specific fields. The enums classify the
 * call state, the cause, the hold kind and the event kind. No methods or shared state exist here,
 * so the code that builds these objects decides the order in which fields are filled.
 * TransferConnections and ConferenceConnections are created together with the event that owns
 * them, so their fields can be written without a null check.
 */
namespace ClientEngine.DataStructure
{
    /// <summary>
    /// The call status events, split by kind from the library's call status changes. Devices and call ids are dialling numbers and strings; ...DeviceNumber and ...DevNo fields are device ids.
    /// </summary>
    public class CDataStrucCallStatusEvent
    {
        #region States
        /// <summary>
        /// State of the call the event reports.
        /// </summary>
        public enum CallStatus
        {
            /// <summary>
            /// Null is the first member, so an event whose callStatus was never assigned reads as
            /// Null rather than as a real call state.
            /// </summary>
            Null,
            Idle,
            Talking,
            Busy,
            COBusy,
            DeviceBusy,
            NoCall,
            Timeout,
            DataNotComp,
            NotValid,
            Conferenced,
            CONNECTION_CLEARED,
            // States of the extension's own call that 001_CA keeps in its call tables.
            Ringing,
            Hold,
            OffHook,
            DND,
            Disconnected
        }

        /// <summary>
        /// Why the call status changed.
        /// </summary>
        public enum EventCause
        {
            /// <summary>
            /// As the first member, EC_ResourceAvailable is also what a new event reports as its
            /// cause when nothing assigns eventCause. That value alone therefore cannot tell a set
            /// cause from an unset one.
            /// </summary>
            EC_ResourceAvailable,
            NewCall,
            NoAnswer,
            EC_CALL_PICKUP,
            EC_DIVERTED,
            EC_OPMONITOR,
            EC_OTHER,
            EC_OVERFLOW,
            ECBUSY,
            ECINMONITORING,
            ECINVLSTATE,
            ECPARTYNOTAVAILABLE,
            ECUNREACHABLE,
            InvalidCallingDeviceID,
            Keep,
            RemoteSetOperationalEvent,
            TRUNK_NOT_FREE,
            break_in
        }

        /// <summary>
        /// Why a call was held: by the user, or to consult another party.
        /// </summary>
        public enum HoldType
        {
            /// <summary>
            /// NormalHold is the default, so a HeldEvent built without setting enumHoldType reports
            /// a normal hold.
            /// </summary>
            NormalHold,
            ConsultationHold
        }

        /// <summary>
        /// Kind of a call status event.
        /// </summary>
        public enum CallStatusEvent
        {
            /// <summary>
            /// ServiceInitiated is the default value, so a variable of this enum that is never
            /// assigned reads as ServiceInitiated.
            /// </summary>
            ServiceInitiated,
            Originated,
            Delivered,
            CallStatus_Established,
            CallStatus_Failed,
            Held,
            Retrieved,
            ConnectionCleared,
            CallStatus_Diverted,
            Transferred,
            TransferringCall,
            Conferenced,
            Unconferenced,
            CallStatus_RetrieveCallResult
        }

        /// <summary>
        /// Fields every call status event carries.
        /// </summary>
        public class CallStatusEventBase
        {
            /// <summary>
            /// Every event kind inherits these four fields. Code that only needs the status, cause,
            /// connection state or ascId can read them through a CallStatusEventBase reference
            /// without knowing the concrete class.
            /// </summary>
            public CallStatus callStatus;
            public EventCause eventCause;
            public CDataStrucMain.LocalConnectionState localConnectionInfo;
            /// <summary>
            /// An int that reads 0 until set; the logout and contact-availability events carry an
            /// ascId of the same name and type.
            /// </summary>
            public int ascId;
        }

        #endregion

        #region Events
        /// <summary>
        /// The call id and device stay strings, while the conference and broadcast group numbers
        /// are ints that read 0 when not filled.
        /// </summary>
        public class ServiceInitiatedEvent : CallStatusEventBase
        {
            public string initiatedConnectCallID;
            public string initiatedDevice;
            public int confGroupNo;
            public int broadcastGroupNo;
        }

        public class OriginatedEvent : CallStatusEventBase
        {
            public string originConCallID;
            public string callingDevice;
            public string calledDevice;
            /// <summary>
            /// Held as an int, while the calledDevice next to it is a dialling-number string.
            /// </summary>
            public int associatedCalledDevice;
            public int featureNumber;
            public int confGroupNo;
            public int broadcastGroupNo;
        }

        public class DeliveredEvent : CallStatusEventBase
        {
            public string connectionCallID;
            public string alertingDevice;
            public string callingDevice;
            /// <summary>
            /// The int device id that goes with the dialling-number string in callingDevice,
            /// following the ...DeviceNumber naming of the class summary.
            /// </summary>
            public int callingDeviceNumber;
            public string calledDevice;
            public string lastRedirectionDevice;
            public int associatedCallingDevice;
            public int associatedCalledDevice;
            public string networkCallingName;
            public int featureNumber;
            public int confGroupNo;
            public int broadcastGroupNo;
        }

        public class EstablishedEvent : CallStatusEventBase
        {
            /// <summary>
            /// The established connection is kept in two forms: the call id string here and the int
            /// device id in establishConnectDeviceNo.
            /// </summary>
            public string establishConnectCallID;
            public int establishConnectDeviceNo;
            public string answeringDevice;
            public string callingDevice;
            public int callingDeviceNumber;
            public string calledDevice;
            public int calledDeviceNumber;
            public int associatedCallingDevice;
            public int associatedCalledDevice;
            public string lastRedirectionDevice;
            /// <summary>
            /// The network fields are all strings, so calling and called parties reached through
            /// the network carry device, number and name as text with no int ids.
            /// </summary>
            public string networkCallingDevice;
            public string networkCallingNumber;
            public string networkCallingName;
            public string networkCalledDevice;
            public string networkCalledNumber;
            public string networkCalledName;
            public int featureNumber;
            public int confGroupNo;
            public int broadcastGroupNo;
        }

        public class FailedEvent : CallStatusEventBase
        {
            public string failedConnectCallID;
            /// <summary>
            /// failedConnectDevNo is the int device id and failedConnectDiallingNumber the
            /// dialling-number string of the same failed connection.
            /// </summary>
            public int failedConnectDevNo;
            public string failedConnectDiallingNumber;
            public string faillingDevice;
            public string callingDeive;
            public string calledDevice;
            public int calledDeviceNumber;
            public int associatedCalledDevice;
            public int featureNumber;
        }

        public class HeldEvent : CallStatusEventBase
        {
            public string heldConnectionCallID;
            public int heldConnectionDeviceNumber;
            public string heldConnectionDiallingNumber;
            /// <summary>
            /// The hold kind is stored twice, once as a HoldType and once as the int holdType.
            /// Nothing in this class keeps the two in step, so the code that fills one decides
            /// whether to fill the other.
            /// </summary>
            public HoldType enumHoldType;
            public int holdType;
        }

        public class RetrievedEvent : CallStatusEventBase
        {
            public string retrieveConCallID;
            public string retrieveConDiallingNumber;
            public string retrievingDevice;
        }

        public class ConnectionClearedEvent : CallStatusEventBase
        {
            public string dropCallID;
            /// <summary>
            /// dropDeviceNo is the int device id; dropDeviceNumber is a string, unlike the int
            /// ...DeviceNumber fields of the other events.
            /// </summary>
            public int dropDeviceNo;
            public string dropDeviceNumber;
            public string dropDiallingNumber;
            public string releasingDevice;
            /// <summary>
            /// A further call id string beside dropCallID; nothing in this class relates the two.
            /// </summary>
            public string kmeAdditionalPrivateDataCallId;
        }

        public class DivertedEvent : CallStatusEventBase
        {
            public string connectCallID;
            public int connectDeviceNo;
            public string divertingDevice;
            public string newDestination;
            public string callingDevice;
            public string calledDevice;
            public string lastRedirectionDevice;
            public int parkedDevNo;
        }

        /// <summary>
        /// Calls that remain after a transfer.
        /// </summary>
        public class TransferConnections
        {
            /// <summary>
            /// One new call id per remaining connection. The class has no count, so an unused slot
            /// stays null.
            /// </summary>
            public string newConnectCallID1;
            public string newConnectCallID2;
        }

        public class TransferredEvent : CallStatusEventBase
        {
            public string primaryOldCallID;
            public string secondaryOldCallID;
            public string transferingDevice;
            public string transferToDevice;
            public int transferringDeviceNumber;
            /// <summary>
            /// Created with the event, so a builder can write transferConnections.newConnectCallID1
            /// at once without allocating the object first.
            /// </summary>
            public TransferConnections transferConnections = new TransferConnections();
        }

        /// <summary>
        /// Parties of a conference.
        /// </summary>
        public class ConferenceConnections
        {
            /// <summary>
            /// Room for exactly three parties. The suffix 1, 2 or 3 ties a dialling number to its
            /// device id and associated device id. Unused int slots read 0 and unused strings read
            /// null.
            /// </summary>
            public string newConnectionDiallingNo1;
            public string newConnectionDiallingNo2;
            public string newConnectionDiallingNo3;
            public int newConnectionDeviceNo1;
            public int newConnectionDeviceNo2;
            public int newConnectionDeviceNo3;
            public int associatedNIDDeviceDeviceNo1;
            public int associatedNIDDeviceDeviceNo2;
            public int associatedNIDDeviceDeviceNo3;
        }

        public class ConferencedEvent : CallStatusEventBase
        {
            public string primaryOldCallID;
            public string secondaryOldCallID;
            public string ConferenceCallID;
            public string conferencingDevice;
            /// <summary>
            /// Created with the event, as in TransferredEvent, so the party slots can be filled
            /// directly.
            /// </summary>
            public ConferenceConnections conferenceConnections = new ConferenceConnections();
        }

        public class UnconferencedEvent : CallStatusEventBase
        {
            /// <summary>
            /// The two call ids this event names; unlike ConferencedEvent it has no party list.
            /// </summary>
            public string primaryCallID;
            public string secondaryCallID;
        }
        #endregion
    }
}
