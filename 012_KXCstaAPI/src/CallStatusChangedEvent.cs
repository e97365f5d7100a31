/*
 * Holds the data of call-status events as plain classes: one abstract base with the fields every
 * kind of change carries, and one subclass per kind, handed to the client's event callback typed
 * as CClsAbstractEvent. All fields are public and start as null or 0, so a handler reads only the
 * ones its kind fills. The transfer and conference events carry their new connections in small
 * helper classes that are allocated with the event, so on a fresh object they are never null.
 */
namespace KXCstaAPI
{
    /// <summary>
    /// eventType_CallStatusChangedEvent: the data is one of the classes below, by the kind of
    /// change. callStatus, eventCause and localConnectionInfo carry ClientEngine's
    /// CDataStrucCallStatusEvent.CallStatus, .EventCause and CDataStrucMain.LocalConnectionState
    /// values; enumHoldType its HoldType.
    /// </summary>
    public abstract class CallStatusChangedEvent : CClsAbstractEvent
    {
        /// <summary>
        /// All kinds arrive under one event type. A handler casts to this base to read these four
        /// fields for any kind, and tests the runtime class (for example with "is DeliveredEvent")
        /// to reach the fields of a specific kind.
        /// </summary>
        public int callStatus;
        public int eventCause;
        public int localConnectionInfo;
        /// <summary>
        /// KXCstaAPILibrary sets the asscID of its own LAN-disconnected event to 1
        /// (OWN_SERVER_ASCID) for the own server. Compare this field with that value, not with an
        /// enum.
        /// </summary>
        public int asscID;
    }

    /// <summary>
    /// Each subclass adds only its own fields to the four above. Fields a given change doesn't fill
    /// keep null for strings and 0 for ints.
    /// </summary>
    public class ServiceInitiatedEvent : CallStatusChangedEvent
    {
        public string initiatedConnectCallID;
        public string initiatedDevice;
        public int confGroupNo;
        public int broadcastGroupNo;
    }

    public class OriginatedEvent : CallStatusChangedEvent
    {
        public string originConCallID;
        public string callingDevice;
        public string calledDevice;
        public int associatedCalledDevice;
        public int featureNumber;
        public int confGroupNo;
        public int broadcastGroupNo;
    }

    public class DeliveredEvent : CallStatusChangedEvent
    {
        public string connectionCallID;
        public string alertingDevice;
        public string callingDevice;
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

    public class EstablishedEvent : CallStatusChangedEvent
    {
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

    public class FailedEvent : CallStatusChangedEvent
    {
        public string failedConnectCallID;
        public int failedConnectDevNo;
        public string failedConnectDiallingNumber;
        public string faillingDevice;
        public string callingDeive;
        public string calledDevice;
        public int calledDeviceNumber;
        public int associatedCalledDevice;
        public int featureNumber;
    }

    public class HeldEvent : CallStatusChangedEvent
    {
        public string heldConnectionCallID;
        public int heldConnectionDeviceNumber;
        public string heldConnectionDiallingNumber;
        public int enumHoldType;
        public int holdType;
    }

    public class RetrievedEvent : CallStatusChangedEvent
    {
        public string retrieveConCallID;
        public string retrieveConDiallingNumber;
        public string retrievingDevice;
    }

    public class ConnectionClearedEvent : CallStatusChangedEvent
    {
        /// <summary>
        /// dropDeviceNo is an int and dropDeviceNumber a string, so the two are separate values
        /// side by side, and neither can stand in for the other without a conversion.
        /// </summary>
        public string dropCallID;
        public int dropDeviceNo;
        public string dropDeviceNumber;
        public string dropDiallingNumber;
        public string releasingDevice;
        public string kmeAdditionalPrivateDataCallId;
    }

    public class DivertedEvent : CallStatusChangedEvent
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

    public class TransferConnections
    {
        public string newConnectCallID1;
        public string newConnectCallID2;
    }

    public class TransferredEvent : CallStatusChangedEvent
    {
        public string primaryOldCallID;
        public string secondaryOldCallID;
        public string transferingDevice;
        public string transferToDevice;
        public int transferringDeviceNumber;
        /// <summary>
        /// Allocated together with the event, so both new call IDs can be written or read without a
        /// null check. A slot that is never filled stays null.
        /// </summary>
        public TransferConnections transferConnections = new TransferConnections();
    }

    public class ConferenceConnections
    {
        public string newConnectionDiallingNo1;
        public string newConnectionDiallingNo2;
        public string newConnectionDiallingNo3;
        public int newConnectionDeviceNo1;
        public int newConnectionDeviceNo2;
        public int newConnectionDeviceNo3;
        /// <summary>
        /// The three numbered slots run in parallel: the dialling number, the device number and the
        /// associated device with the same suffix belong together.
        /// </summary>
        public int associatedNIDDeviceDeviceNo1;
        public int associatedNIDDeviceDeviceNo2;
        public int associatedNIDDeviceDeviceNo3;
    }

    public class ConferencedEvent : CallStatusChangedEvent
    {
        public string primaryOldCallID;
        public string secondaryOldCallID;
        public string ConferenceCallID;
        public string conferencingDevice;
        /// <summary>
        /// Allocated with the event, like transferConnections. Slots for connections that don't
        /// exist keep null and 0.
        /// </summary>
        public ConferenceConnections conferenceConnections = new ConferenceConnections();
    }

    public class UnconferencedEvent : CallStatusChangedEvent
    {
        /// <summary>
        /// Unlike the transfer and conference events, this one carries no connection helper, only
        /// the two call IDs.
        /// </summary>
        public string primaryCallID;
        public string secondaryCallID;
    }
}
