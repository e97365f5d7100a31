using System;
using System.Runtime.InteropServices;

//役割：API構造体定義（エラー情報・接続先・プロセス間データ）
namespace Wrapper
{
    /// <summary>
    /// Error details of a VMAPI call: kind is 'E' (69) or 'W' (87), shown with the code as X6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct API_errInfo
    {
        public byte kind;
        public uint errorCode;
    }

    /// <summary>
    /// Error details of VMAPI_WriteMBXSetting; mainLoc and memLoc locate the field that was refused.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct API_errSetInfo
    {
        public byte module;
        public byte kind;
        public uint errorCode;
        public ushort mainLoc;
        public short memLoc;
    }

    /// <summary>
    /// Address of the voice-mail server: IP address text (API_MAX_IPADD characters) and port.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct API_LanInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = DefineConstant.API_MAX_IPADD)]
        public char[] IpAddress;
        public int PortNo;
    }

    /// <summary>
    /// COPYDATASTRUCT of WM_COPYDATA, whose lpData carries an ANSI "key:value" string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CopyDataStruct
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
