/*
 * Implements iAPI by calling the VMAPI export of the same name. Every record argument is copied
 * into a freshly zeroed unmanaged buffer, and the export receives pointers. Afterwards the error
 * record, and any output record, is read back into managed structs. Each buffer is freed exactly
 * once, either by Out or by an explicit FreeHGlobal. Lists come back as a pointer plus a count and
 * are copied record by record into the caller's ArrayList. The two callback delegates are held in
 * fields so they stay reachable while the library holds their function pointers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Wrapper
{
    /// <summary>
    /// The API over the native voice-mail library (VMAPI): each call marshals its records into zeroed native
    /// buffers, calls the export of the same name and reads the records and error details back.
    /// </summary>
    internal class APIAdapter : iAPI
    {
        /// <summary>
        /// Kept while the library may call them.
        /// </summary>
        private CWrapperClass.SetNotificationDelegate m_dNotify;
        /// <summary>
        /// Same role for the progress callback. Setting null drops the reference and unregisters
        /// the callback.
        /// </summary>
        private CWrapperClass.SetCallBackProgressDelegate m_dProgress;

        private static IntPtr Alloc(int size)
        {
            // AllocHGlobal memory is not cleared, so a new size-byte zero array is copied over it.
            // Any bytes the native side reads beyond what StructureToPtr writes are therefore
            // zero.
            IntPtr p = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, p, size);
            return p;
        }

        /// <summary>
        /// A native buffer of at least size bytes holding the record.
        /// </summary>
        private static IntPtr In(object record, int size = 0)
        {
            // size lets a caller ask for a block larger than the managed layout, as
            // WriteMBXSetting does with MBTI_Size. Taking the larger of the two means
            // StructureToPtr never writes past the end. Example: a 100-byte struct with size 120
            // gets 120 zeroed bytes, of which the first 100 are filled.
            IntPtr p = Alloc(Math.Max(size, Marshal.SizeOf(record)));
            // false: the buffer is fresh, so there is no old content whose references need
            // freeing.
            Marshal.StructureToPtr(record, p, false);
            return p;
        }

        /// <summary>
        /// Reads the record back and frees the buffer.
        /// </summary>
        private static T Out<T>(IntPtr p)
        {
            // Only the managed layout is read back, even from a padded buffer. p must not be used
            // after this call.
            T record = (T)Marshal.PtrToStructure(p, typeof(T));
            Marshal.FreeHGlobal(p);
            return record;
        }

        private static void AddAll(IntPtr list, int count, Type type, ArrayList target)
        {
            for (int i = 0; i < count; i++)
            {
                // Records are read at a stride of SizeOf(type). Example: for a 20-byte record, i =
                // 2 is read at list + 40. They are appended, so anything already in target stays.
                // A count of 0 reads nothing.
                target.Add(Marshal.PtrToStructure(list + i * Marshal.SizeOf(type), type));
            }
        }

        public int VMAPI_Start(ref API_errInfo errInfo)
        {
            // The error record goes in as well as out, so the export can fill kind and code. It is
            // read back whatever ret says.
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_Start(err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_Login(API_LanInfo LanInfo, string strMailBoxNo, string strPasswd, out byte manager, out byte capacity, out byte version, ref API_errInfo errInfo)
        {
            IntPtr lan = In(LanInfo);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_Login(lan, strMailBoxNo, strPasswd, out manager, out capacity, out version, err);
            // The LAN record is input only and is freed straight after the call. Only errInfo
            // carries data back.
            Marshal.FreeHGlobal(lan);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_ReadMBXSetting(out MBTI structMBTI, ref API_errInfo errInfo)
        {
            // The native side gets at least MBTI_Size bytes to write into. The padding is
            // discarded when Out reads the managed layout.
            IntPtr mbti = Alloc(Math.Max(DefineConstant.MBTI_Size, Marshal.SizeOf(typeof(MBTI))));
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_ReadMBXSetting(mbti, err);
            structMBTI = Out<MBTI>(mbti);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_ReadMBXAddr(out MELI structMELI, ref API_errInfo errInfo)
        {
            // Sized to the managed MELI layout only.
            IntPtr meli = Alloc(Marshal.SizeOf(typeof(MELI)));
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_ReadMBXAddr(meli, err);
            structMELI = Out<MELI>(meli);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_ReadMBXParam(out MVPI structMVPI, ref API_errInfo errInfo)
        {
            IntPtr mvpi = Alloc(Math.Max(DefineConstant.MVPI_Size, Marshal.SizeOf(typeof(MVPI))));
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_ReadMBXParam(mvpi, err);
            structMVPI = Out<MVPI>(mvpi);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_GetMessageID(int iMsgStatus, ArrayList arrayMKYI, ref API_errInfo errInfo)
        {
            IntPtr list;
            int count;
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_GetMessageID(iMsgStatus, out list, out count, err);
            // The count returned by the export decides how many MKYI records are copied into
            // arrayMKYI.
            AddAll(list, count, typeof(MKYI), arrayMKYI);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_GetMsgListData(int iMsgKind, MKYI mkyi, ArrayList arrayPSMFI, ref API_errInfo errInfo)
        {
            IntPtr list;
            int count;
            IntPtr key = In(mkyi);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_GetMsgListData(iMsgKind, key, out list, out count, err);
            // The key buffer stays alive until after the list is copied, and is then freed.
            AddAll(list, count, typeof(PSMFI), arrayPSMFI);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_ChangeMsgStatus(MKYI mkyi, int iMsgPattern, ref PSMFI psmfi, ref API_errInfo errInfo)
        {
            IntPtr key = In(mkyi);
            IntPtr record = Alloc(Marshal.SizeOf(typeof(PSMFI)));
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_ChangeMsgStatus(key, iMsgPattern, record, err);
            Marshal.FreeHGlobal(key);
            // The output buffer is always read and freed.
            PSMFI changed = Out<PSMFI>(record);
            if (ret == DefineConstant.API_OK)
            {
                // The caller's record is replaced only on API_OK. On any other result it keeps the
                // value it passed in.
                psmfi = changed;
            }
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_PlayMsg(int iMsgType, MKYI mkyi, uint iStartPos, ref API_errInfo errInfo)
        {
            IntPtr key = In(mkyi);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_PlayMsg(iMsgType, key, iStartPos, err);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_StopPauseMsg(ref uint iStopPos, ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            // The position goes directly by reference to the export, with no buffer.
            int ret = VMAPI.VMAPI_StopPauseMsg(ref iStopPos, err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_FastForwardMsg(ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_FastForwardMsg(err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_RewindMsg(ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_RewindMsg(err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_SetPlaySpeed(int iPlaySpeed, ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_SetPlaySpeed(iPlaySpeed, err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_DeleteMsg(MKYI structMKYI, ref API_errInfo errInfo)
        {
            IntPtr key = In(structMKYI);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_DeleteMsg(key, err);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_ExportMsg(MKYI structMKYI, int iMsgType, string strFileName, ref API_errInfo errInfo)
        {
            IntPtr key = In(structMKYI);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_ExportMsg(key, iMsgType, strFileName, err);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_GetAuthorityInfo(ref uint iPermission, ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_GetAuthorityInfo(ref iPermission, err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_ChkCallBackAvailable(MKYI structMKYI, ref uint iAvailable, ref API_errInfo errInfo)
        {
            IntPtr key = In(structMKYI);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_ChkCallBackAvailable(key, ref iAvailable, err);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_CallBack(MKYI structMKYI, ref API_errInfo errInfo)
        {
            IntPtr key = In(structMKYI);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_CallBack(key, err);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_WriteMBXSetting(MBTI structMBTI, ref API_errSetInfo errInfo)
        {
            // Padded to MBTI_Size for the native side. Setting writes report errors through
            // API_errSetInfo, not API_errInfo.
            IntPtr mbti = In(structMBTI, DefineConstant.MBTI_Size);
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_WriteMBXSetting(mbti, err);
            Marshal.FreeHGlobal(mbti);
            errInfo = Out<API_errSetInfo>(err);
            return ret;
        }

        public int VMAPI_DeleteAllMsg(string strMngPass, string strMBXNum, ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_DeleteAllMsg(strMngPass, strMBXNum, err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_MessageTransfer(MKYI structMKYI, List<string> mailboxList, ref API_errInfo errInfo)
        {
            IntPtr key = In(structMKYI);
            IntPtr err = In(errInfo);
            // The mailbox numbers are passed as an array together with their count, which always
            // equals the array length.
            int ret = VMAPI.VMAPI_MessageTransfer(key, mailboxList.ToArray(), mailboxList.Count, err);
            Marshal.FreeHGlobal(key);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_SetNotificationMsg(CWrapperClass.SetNotificationDelegate md)
        {
            // Stored before the pointer is handed over, so the delegate is already rooted when the
            // library first calls it.
            m_dNotify = md;
            // A null delegate is sent as IntPtr.Zero.
            return VMAPI.VMAPI_SetNotificationMsg(md == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(md));
        }

        public int VMAPI_SetCallbackProcessMsg(CWrapperClass.SetCallBackProgressDelegate md)
        {
            m_dProgress = md;
            return VMAPI.VMAPI_SetCallbackProcessMsg(md == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(md));
        }

        public int VMAPI_SetAPIParam(int iParamType, int iParamValue, ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_SetAPIParam(iParamType, iParamValue, err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_Logout(ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_Logout(err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public int VMAPI_KeepLogin(ref API_errInfo errInfo)
        {
            IntPtr err = In(errInfo);
            int ret = VMAPI.VMAPI_KeepLogin(err);
            errInfo = Out<API_errInfo>(err);
            return ret;
        }

        public void VMAPI_End()
        {
            // Takes no error record, so failures here are not reported.
            VMAPI.VMAPI_End();
        }
    }
}
