using System;
using System.Runtime.InteropServices;

namespace SoftphoneGUI2
{
    /// <summary>
    /// The WM_COPYDATA payload: dwData a small parameter, lpData/cbData the data block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }
}
