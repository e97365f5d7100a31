namespace CA.Main
{
    /// <summary>
    /// Codes CMain compares the phone system's events with (device kinds, the pop-up option,
    /// the handset's programmable keys).
    /// </summary>
    public static class ConstantAPI
    {
        /// <summary>The kind of device a call-back or service report names.</summary>
        public enum CSTADeviceIDType
        {
            DN = 0,
            Trunk = 1,
            Undefined = 2
        }

        /// <summary>The option Call_PopUp: a call pops its window up in front (1, as CMain.16 reads it), or shows a balloon.</summary>
        public enum CO_PopUpMode
        {
            Balloon = 0,
            Window = 1
        }

        /// <summary>The handset's programmable keys a ButtonPressEvent reports.</summary>
        public enum HW_PFKey
        {
            Conference = 1,
            Transfer = 2
        }
    }

    /// <summary>The service status a DeviceServiceStatusEvent gives an outside line.</summary>
    public enum LineServiceStatus
    {
        inService = 0,
        outOfService = 1
    }

    /// <summary>Column names of the call tables CMain reads by name.</summary>
    public static class CTableControl
    {
        /// <summary>The columns of CClsCallControl.dtblIncomingCall.</summary>
        public enum dtblIncomingCallColList
        {
            id,
            dcCallExtension,
            dcCallTrunkUsed,
            dcCallStartTime,
            dcCallEndTime,
            dcCallDetail,
            dcCallfor,
            dcPrevCallState,
            dcAssociatedDevice,
            dcTrunkGroupNo,
            dcOutsideCallerName,
            dcLastRedirectDev,
            dcDDIName,
            dcDDINumber,
            dcCallType
        }
    }

    /// <summary>The park retrieve of the pick-up feature.</summary>
    public static class Park_Retrieve
    {
        /// <summary>A retrieve went through: the pick-up chosen for it is done.</summary>
        public static void ParkRetrieve_Validation()
        {
            CDataBuffer.bIsPickUpCall = false;
            CDataBuffer.SelectedPickupContact = string.Empty;
        }
    }
}

namespace CA.Main
{
    /// <summary>A method with no arguments handed to the UI thread (BeginInvoke/Invoke).</summary>
    public delegate void GenericEventHandler();

    /// <summary>An event handler handed to the UI thread with its arguments.</summary>
    public delegate void GenericEventHandlerWithArgs(object sender, System.EventArgs e);
}
