/*
 * Routes every VMAPI_ call through one static iAPI implementation picked by initialize, so callers
 * use the same static methods whether the adapter or the mock is behind them. initialize must run
 * before any other call, because until then m_api is null and each forwarding method throws
 * NullReferenceException. Each method passes its arguments and ref/out parameters straight through
 * and returns the implementation's int result unchanged, so status codes and errInfo contents come
 * from the implementation. The chosen implementation is process-wide shared state, and calling
 * initialize again replaces it for all later calls.
 */
using System.Runtime.InteropServices;
using System.Collections;

namespace Wrapper {
	/// <summary>
	/// This class encapsulates the _Adapter and _Mock.  
	/// </summary>
    public class CWrapperClass {
        /// <summary>
        /// Raw value passed to initialize, kept only so getStrategy can report it; 0 means the
        /// adapter was chosen and any other value means the mock.
        /// </summary>
        private static int m_iStrategy;
        /// <summary>
        /// Shared by every static method below; stays null until initialize assigns it.
        /// </summary>
        private static iAPI m_api;

        /// <summary>
        /// Instances carry no state and all members are static, so no instance is needed to use
        /// this class.
        /// </summary>
        public CWrapperClass() {}

        //alternative between the adapter and the mock for the API.
        public static void initialize(int iStrategy) {
            // Stored unchanged before the branch, so initialize(5) makes getStrategy return 5 even
            // though it selects the same mock as 1.
            CWrapperClass.m_iStrategy = iStrategy;
            // Only exactly 0 selects the adapter; negative values also fall through to the mock.
            if (iStrategy == 0) {
                m_api = new APIAdapter();
            } else {
                m_api = new APIMock();
            }
        }

        /// <summary>
        /// Cdecl on the delegate type sets the calling convention used when an instance is
        /// marshaled to a native function pointer, so native code must invoke it as cdecl.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
			public delegate void SetNotificationDelegate(int lparam, uint wparam);

        /// <summary>
        /// Same convention as the notification delegate, but both parameters are int here, whereas
        /// the notification's second parameter is uint.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
            public delegate void SetCallBackProgressDelegate(int lparam, int wparam);

        public static int VMAPI_Start(ref API_errInfo errInfo) {
            return m_api.VMAPI_Start(ref errInfo);
        }

        public static int VMAPI_Login(API_LanInfo LanInfo, string strMailBoxNo, string strPasswd, out byte manager, out byte capacity, out byte version, ref API_errInfo errInfo) {
            return m_api.VMAPI_Login(LanInfo, strMailBoxNo, strPasswd, out manager, out capacity, out version, ref errInfo);
        }

        public static int VMAPI_ReadMBXSetting(out MBTI structMBTI, ref API_errInfo errInfo) {
            return m_api.VMAPI_ReadMBXSetting( out structMBTI, ref errInfo);
        }

        public static int VMAPI_ReadMBXAddr(out MELI structMELI, ref API_errInfo errInfo) {
            return m_api.VMAPI_ReadMBXAddr(out structMELI, ref errInfo);
        }

        public static int VMAPI_ReadMBXParam(out MVPI structMVPI, ref API_errInfo errInfo) {
            return m_api.VMAPI_ReadMBXParam(out structMVPI, ref errInfo);
        }

        /// <summary>
        /// ArrayList is a reference type, so the implementation receives the caller's own list and
        /// anything it adds is visible to the caller after return.
        /// </summary>
        public static int VMAPI_GetMessageID(int iMsgStatus, ArrayList arrayMKYI, ref API_errInfo errInfo) {
            return m_api.VMAPI_GetMessageID(iMsgStatus, arrayMKYI, ref errInfo);
        }

        public static int VMAPI_GetMsgListData(int iMsgKind, MKYI mkyi, ArrayList arrayPSMFI, ref API_errInfo errInfo) {
            return m_api.VMAPI_GetMsgListData(iMsgKind, mkyi, arrayPSMFI, ref errInfo);
        }

        public static int VMAPI_ChangeMsgStatus(MKYI mkyi, int iMsgPattern, ref PSMFI psmfi, ref API_errInfo errInfo) {
            return m_api.VMAPI_ChangeMsgStatus(mkyi, iMsgPattern, ref psmfi,ref errInfo);
        }

        public static int VMAPI_PlayMsg(int iMsgType, MKYI mkyi, uint iStartPos, ref API_errInfo errInfo) {
            return m_api.VMAPI_PlayMsg(iMsgType, mkyi, iStartPos, ref errInfo);
        }

        /// <summary>
        /// iStopPos is ref, so the caller's variable holds whatever position the implementation
        /// writes back.
        /// </summary>
        public static int VMAPI_StopPauseMsg(ref uint iStopPos, ref API_errInfo errInfo) {
            return m_api.VMAPI_StopPauseMsg(ref iStopPos,ref errInfo);
        }

        public static int VMAPI_FastForwardMsg(ref API_errInfo errInfo) {
            return m_api.VMAPI_FastForwardMsg(ref errInfo);
        }

        public static int VMAPI_RewindMsg(ref API_errInfo errInfo) {
            return m_api.VMAPI_RewindMsg(ref errInfo);
        }

        public static int VMAPI_SetPlaySpeed(int iPlaySpeed, ref API_errInfo errInfo) {
            return m_api.VMAPI_SetPlaySpeed(iPlaySpeed, ref errInfo);
        }

        public static int VMAPI_DeleteMsg(MKYI structMKYI, ref API_errInfo errInfo) {
            return m_api.VMAPI_DeleteMsg(structMKYI, ref errInfo);
        }

        public static int VMAPI_ExportMsg(MKYI structMKYI, int iMsgType, string strFileName, ref API_errInfo errInfo) {
            return m_api.VMAPI_ExportMsg(structMKYI, iMsgType, strFileName, ref errInfo);
        }

        public static int VMAPI_GetAuthorityInfo(ref uint iPermission, ref API_errInfo errInfo) {
            return m_api.VMAPI_GetAuthorityInfo(ref iPermission, ref errInfo);
        }

        public static int VMAPI_ChkCallBackAvailable(MKYI structMKYI, ref uint iAvailable, ref API_errInfo errInfo) {
            return m_api.VMAPI_ChkCallBackAvailable(structMKYI, ref iAvailable, ref errInfo);
        }

        public static int VMAPI_CallBack(MKYI structMKYI, ref API_errInfo errInfo) {
            return m_api.VMAPI_CallBack(structMKYI, ref errInfo);
        }

        /// <summary>
        /// The only method here whose error record is API_errSetInfo rather than API_errInfo.
        /// </summary>
        public static int VMAPI_WriteMBXSetting(MBTI structMBTI, ref API_errSetInfo errInfo) {
            return m_api.VMAPI_WriteMBXSetting(structMBTI, ref errInfo);
        }

        public static int VMAPI_DeleteAllMsg(string strMngPass, string strMBXNum, ref API_errInfo errInfo) {
            return m_api.VMAPI_DeleteAllMsg(strMngPass, strMBXNum, ref errInfo);
        }

        public static int VMAPI_MessageTransfer(MKYI structMKYI, System.Collections.Generic.List<string> mailboxList, ref API_errInfo errInfo) {
            return m_api.VMAPI_MessageTransfer(structMKYI, mailboxList, ref errInfo);
        }

        public static int VMAPI_SetNotificationMsg(SetNotificationDelegate md) {
            return m_api.VMAPI_SetNotificationMsg(md);
        }

        public static int VMAPI_SetCallbackProcessMsg(SetCallBackProgressDelegate md) {
            return m_api.VMAPI_SetCallbackProcessMsg(md);
        }

        public static int VMAPI_SetAPIParam(int iParamType, int iParamValue, ref API_errInfo errInfo) {
            return m_api.VMAPI_SetAPIParam(iParamType, iParamValue, ref errInfo);
        }

        public static int VMAPI_Logout(ref API_errInfo errInfo) {
            return m_api.VMAPI_Logout(ref errInfo);
        }

        public static int VMAPI_KeepLogin(ref API_errInfo errInfo) {
            return m_api.VMAPI_KeepLogin(ref errInfo);
        }

        /// <summary>
        /// Returns nothing, so there is no status to check; m_api stays assigned, so later calls
        /// still reach the same implementation.
        /// </summary>
        public static void VMAPI_End() {
            m_api.VMAPI_End();
        }

        public static int getStrategy() {
            return CWrapperClass.m_iStrategy;
        }
    }
}
