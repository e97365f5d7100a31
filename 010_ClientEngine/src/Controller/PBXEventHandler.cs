using System;
using ClientEngine.DataStructure;

namespace ClientEngine.Controller
{
    /// <summary>
    /// Result of a conference group request that carries no data (monitor start/stop, function
    /// list, flow status).
    /// </summary>
    public delegate void PBXEventHandler(PBXEventArgs result);

    public class PBXEventArgs : EventArgs
    {
        public CDataStrucMain.RequestCommonResult reqResult;
        public int reqId;
        public int ascId;
    }
}
