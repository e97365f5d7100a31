/*
 * Binds the native voice-mail library's C entry points for P/Invoke and holds no managed logic of
 * its own. Most calls return an int status and take a caller-owned error block as pErr (named
 * pErrSet in WriteMBXSetting). Records pass as unmanaged pointers that the caller allocates and
 * reads back with Marshal. Strings and the mailbox array are converted to ANSI on each call.
 * Outputs come back through out and ref parameters.
 */
using System;
using System.Runtime.InteropServices;

namespace Wrapper
{
    /// <summary>
    /// Exports of the native voice-mail API library: Cdecl, one per iAPI call and of the same name, records by
    /// pointer, ANSI strings, lists as a library-owned array and its count (valid until the next list call),
    /// callbacks as function pointers. Where the native library can't be loaded, Wrapper.csproj leaves this file out
    /// and compiles APIAdapter against stubs/VMAPI, the managed stand-in with the same class and entry points.
    /// </summary>
    internal static class VMAPI
    {
        /// <summary>
        /// Resolved by file name through the normal DLL search when an entry point is first called,
        /// so a missing library raises DllNotFoundException at that call, not at startup.
        /// </summary>
        private const string DLL = "VMAPI.dll";

        /// <summary>
        /// Cdecl has to match how the library exports its functions; a mismatch leaves the stack
        /// unbalanced after every call.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_Start(IntPtr pErr);
        /// <summary>
        /// manager, capacity and version are single bytes written by the library. Both strings are
        /// converted to temporary ANSI copies for the call only, so characters outside the ANSI
        /// code page may not survive the conversion.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int VMAPI_Login(IntPtr pLanInfo, string strMailBoxNo, string strPasswd, out byte manager, out byte capacity, out byte version, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_ReadMBXSetting(IntPtr pMBTI, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_ReadMBXAddr(IntPtr pMELI, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_ReadMBXParam(IntPtr pMVPI, IntPtr pErr);
        /// <summary>
        /// The keys come back as an unmanaged array pointer plus an element count, which the caller
        /// must read with Marshal before making another list call.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_GetMessageID(int iMsgStatus, out IntPtr pMKYI, out int count, IntPtr pErr);
        /// <summary>
        /// Takes a key list back in as pMKYI and returns its detail records as another array
        /// pointer and count.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_GetMsgListData(int iMsgKind, IntPtr pMKYI, out IntPtr pPSMFI, out int count, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_ChangeMsgStatus(IntPtr pMKYI, int iMsgPattern, IntPtr pPSMFI, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_PlayMsg(int iMsgType, IntPtr pMKYI, uint iStartPos, IntPtr pErr);
        /// <summary>
        /// iStopPos is ref, so the caller's value goes in and the library's stop position is
        /// written back into the same variable.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_StopPauseMsg(ref uint iStopPos, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_FastForwardMsg(IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_RewindMsg(IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_SetPlaySpeed(int iPlaySpeed, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_DeleteMsg(IntPtr pMKYI, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int VMAPI_ExportMsg(IntPtr pMKYI, int iMsgType, string strFileName, IntPtr pErr);
        /// <summary>
        /// iPermission is passed by ref and receives the permission value written by the library.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_GetAuthorityInfo(ref uint iPermission, IntPtr pErr);
        /// <summary>
        /// iAvailable is passed by ref and receives the availability flag for the message named by
        /// pMKYI.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_ChkCallBackAvailable(IntPtr pMKYI, ref uint iAvailable, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_CallBack(IntPtr pMKYI, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_WriteMBXSetting(IntPtr pMBTI, IntPtr pErrSet);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int VMAPI_DeleteAllMsg(string strMngPass, string strMBXNum, IntPtr pErr);
        /// <summary>
        /// The string array is marshalled as an array of ANSI char pointers. count is passed
        /// separately, and nothing here checks it against mailboxes.Length.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int VMAPI_MessageTransfer(IntPtr pMKYI, string[] mailboxes, int count, IntPtr pErr);
        /// <summary>
        /// fn is a raw function pointer with no error block. The delegate it was made from must
        /// stay referenced for as long as the library may call it, or the garbage collector can
        /// reclaim it.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_SetNotificationMsg(IntPtr fn);
        /// <summary>
        /// Same rule as VMAPI_SetNotificationMsg: the delegate behind fn must outlive its
        /// registration.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_SetCallbackProcessMsg(IntPtr fn);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_SetAPIParam(int iParamType, int iParamValue, IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_Logout(IntPtr pErr);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VMAPI_KeepLogin(IntPtr pErr);
        /// <summary>
        /// The only entry point with no status and no error block, so the caller has no way to see
        /// whether it failed.
        /// </summary>
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)]
        public static extern void VMAPI_End();
    }
}
