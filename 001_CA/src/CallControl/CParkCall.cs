using System;
using CA.Main;

namespace CA.CallControl
{
    /// <summary>
    /// A call this extension parked: the park device and area it waits in and since when.
    /// CMain keeps one per parked call in htParkedCall.
    /// </summary>
    public class CParkCall
    {
        /// <summary>Device id of the park area.</summary>
        public int ParkDeviceNo;
        /// <summary>Park area number (-1 when the device is no known park area).</summary>
        public int ParkAreaNo;
        /// <summary>When the call was parked.</summary>
        public DateTime ParkTime;

        public CParkCall(int iParkDeviceNo)
        {
            this.ParkDeviceNo = iParkDeviceNo;
            this.ParkAreaNo = CClsCallControl.GetParkAreaNum(iParkDeviceNo);
            this.ParkTime = DateTime.Now;
        }
    }
}
