namespace KXCstaAPI
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Memo header; fields stay in declared order with short (16-bit) width so the layout lines up
    /// with the native record.
    /// </summary>
    public struct StCstaMemo
    {
        public short version;
        public short length;
        public StMemoAdditionalData additionalData;
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public unsafe struct StMemoAdditionalData
    {
        /// <summary>
        /// U1 marshals the bool as one byte rather than the default four, keeping later field
        /// offsets aligned with the native record.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool bltrunkGroupMember;
        public short trunkGroupMember;
        public short contact_type;
        [MarshalAs(UnmanagedType.U1)]
        public bool blCallConditionMessage;
        /// <summary>
        /// Fixed buffer of 0x81 (129) UTF-16 chars, so it takes up 258 bytes inline in the struct.
        /// </summary>
        public fixed char callConditionMessage[0x81];
        /// <summary>
        /// Kind of line the call came in on, whether it came over the network, and the caller's
        /// device number.
        /// </summary>
        public CallType CallType;
        [MarshalAs(UnmanagedType.U1)]
        public bool blnetworkCallFlag;
        public int callerDeviceNo;
    }
}
