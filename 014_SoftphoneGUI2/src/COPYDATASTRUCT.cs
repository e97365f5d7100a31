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

    /// <summary>
    /// Two language texts as the DataContext of a speed-dial key, for its template to bind.
    /// </summary>
    public class CLangDataModel<T1, T2>
    {
        public CLangDataModel(T1 in_value1, T2 in_value2)
        {
            Value1 = in_value1;
            Value2 = in_value2;
        }

        public T1 Value1 { get; private set; }
        public T2 Value2 { get; private set; }
    }
}
