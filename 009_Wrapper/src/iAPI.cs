/*
 * Declares the operations a wrapper class must provide over the native API: start-up and login,
 * reading mailbox records into the marshaled structs, listing, playing and changing messages,
 * writing settings, registering delegates, and logout. Every call but VMAPI_End returns an int,
 * and all but the two delegate setters report errors through an error-info value passed by ref.
 */
using System;
using System.Collections.Generic;

namespace Wrapper
{
    //C側へのパラメータ代入　API
    interface iAPI
    {
        int VMAPI_Start(ref API_errInfo errInfo);
        int VMAPI_Login(API_LanInfo LanInfo, string strMailBoxNo, string strPasswd, out Byte manager, out Byte capacity, out Byte version, ref API_errInfo errInfo);

        /// <summary>
        /// Because these are out parameters, an implementation must assign each struct on every
        /// return path, failure included.
        /// </summary>
        int VMAPI_ReadMBXSetting(out MBTI structMBTI, ref API_errInfo errInfo);
        int VMAPI_ReadMBXAddr(out MELI structMELI, ref API_errInfo errInfo);
        int VMAPI_ReadMBXParam(out MVPI structMVPI, ref API_errInfo errInfo);

        /// <summary>
        /// The ArrayList is not passed by ref, so results must be added to the caller's list;
        /// replacing it inside the call would not reach the caller.
        /// </summary>
        int VMAPI_GetMessageID(int iMsgStatus, System.Collections.ArrayList arrayMKYI, ref API_errInfo errInfo);
        int VMAPI_GetMsgListData(int iMsgKind, MKYI mkyi, System.Collections.ArrayList arrayPSMFI, ref API_errInfo errInfo);
        int VMAPI_ChangeMsgStatus(MKYI mkyi, int iMsgPattern, ref PSMFI psmfi, ref API_errInfo errInfo);

        int VMAPI_PlayMsg(int iMsgType, MKYI mkyi, UInt32 iStartPos, ref API_errInfo errInfo);
        int VMAPI_StopPauseMsg(ref UInt32 iStopPos, ref API_errInfo errInfo);
        int VMAPI_FastForwardMsg(ref API_errInfo errInfo);
        int VMAPI_RewindMsg(ref API_errInfo errInfo);
        int VMAPI_SetPlaySpeed(int iPlaySpeed, ref API_errInfo errInfo);

        int VMAPI_DeleteMsg(MKYI structMKYI, ref API_errInfo errInfo);
        int VMAPI_ExportMsg(MKYI structMKYI, int iMsgType, string strFileName, ref API_errInfo errInfo);
        int VMAPI_GetAuthorityInfo(ref UInt32 iPermission, ref API_errInfo errInfo);
        int VMAPI_ChkCallBackAvailable(MKYI structMKYI, ref UInt32 iAvailable, ref API_errInfo errInfo);
        int VMAPI_CallBack(MKYI structMKYI, ref API_errInfo errInfo);

        /// <summary>
        /// Unlike the other calls, writing settings reports through API_errSetInfo.
        /// </summary>
        int VMAPI_WriteMBXSetting(MBTI structMBTI, ref API_errSetInfo errInfo);
        int VMAPI_DeleteAllMsg(string strMngPass, string strMBXNum, ref API_errInfo errInfo);
        int VMAPI_MessageTransfer(MKYI structMKYI, List<string> mailboxList, ref API_errInfo errInfo);

        int VMAPI_SetNotificationMsg(CWrapperClass.SetNotificationDelegate md);
        int VMAPI_SetCallbackProcessMsg(CWrapperClass.SetCallBackProgressDelegate md);

        int VMAPI_SetAPIParam(int iParamType, int iParamValue, ref API_errInfo errInfo);
        int VMAPI_Logout(ref API_errInfo errInfo);
        int VMAPI_KeepLogin(ref API_errInfo errInfo);
        /// <summary>
        /// VMAPI_End returns nothing, so it reports no result or error.
        /// </summary>
        void VMAPI_End();
    }
}
