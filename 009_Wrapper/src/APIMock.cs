/*
 * Simulates the voice-mail API with per-mailbox dictionaries keyed by the mailbox number string.
 * m_Mailbox holds the logged-in mailbox, and most calls fail with the login error while it is
 * null. Playback is a virtual clock: the position is m_PlayFrom plus the time since m_PlayStart,
 * and a single one-shot Timer raises the end notification. m_PlayRun is a generation counter, so a
 * timer belonging to an earlier play does nothing. m_Sync guards the playback and login state
 * against the timer thread. Notifications are delivered on that thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Wrapper
{
    /// <summary>
    /// The API without a server: an in-memory voice-mail system for this process. A mailbox is made by its first
    /// login (later logins need that password); messages arrive by transfer; the phone connects half a second after
    /// login and a play ends, with a notification, after the message's length (8000 bytes a second).
    /// </summary>
    internal class APIMock : iAPI
    {
        /// <summary>
        /// Codes placed in errorCode by Fail, one per failure: not logged in, wrong password,
        /// unknown message, unknown target mailbox, and nothing playing.
        /// </summary>
        private const uint ERR_LOGIN = 0x3010, ERR_PASSWORD = 0x3003, ERR_MESSAGE = 0x3020, ERR_MAILBOX = 0x3021, ERR_PLAY = 0x3023;
        /// <summary>
        /// BYTES_PER_MS converts recorded bytes to milliseconds at 8000 bytes a second. SKIP_MS is
        /// one fast-forward or rewind step.
        /// </summary>
        private const int BYTES_PER_MS = 8, SKIP_MS = 4000;

        private readonly Dictionary<string, string> m_Passwords = new Dictionary<string, string>();
        /// <summary>
        /// Message lists per mailbox, created on demand by Box.
        /// </summary>
        private readonly Dictionary<string, List<PSMFI>> m_Messages = new Dictionary<string, List<PSMFI>>();
        /// <summary>
        /// Settings saved by WriteMBXSetting. A mailbox absent here gets a generated record.
        /// </summary>
        private readonly Dictionary<string, MBTI> m_Settings = new Dictionary<string, MBTI>();
        private readonly object m_Sync = new object();
        /// <summary>
        /// Null while logged out.
        /// </summary>
        private string m_Mailbox;
        private CWrapperClass.SetNotificationDelegate m_dNotify;
        private CWrapperClass.SetCallBackProgressDelegate m_dProgress;
        private Timer m_Timer;
        /// <summary>
        /// Length and start position of the current message in milliseconds, plus the generation
        /// number of the latest play or stop.
        /// </summary>
        private int m_PlayLength, m_PlayFrom, m_PlayRun;
        /// <summary>
        /// m_Cancel is set by SetAPIParam and consumed by the next export that finds its message.
        /// </summary>
        private bool m_Playing, m_Cancel;
        private DateTime m_PlayStart;

        private static int Fail(ref API_errInfo errInfo, uint code)
        {
            // Returns API_NG so callers can write return Fail(...).
            errInfo.kind = DefineConstant.API_ERROR;
            errInfo.errorCode = code;
            return DefineConstant.API_NG;
        }

        /// <summary>
        /// A record whose arrays all have their native length, read from zeroed memory.
        /// </summary>
        private static T Blank<T>()
        {
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            Marshal.Copy(new byte[Marshal.SizeOf(typeof(T))], 0, p, Marshal.SizeOf(typeof(T)));
            T record = (T)Marshal.PtrToStructure(p, typeof(T));
            // Only the managed copy is kept; the native block is freed here.
            Marshal.FreeHGlobal(p);
            return record;
        }

        private List<PSMFI> Box(string mailbox)
        {
            // Any mailbox string gets an empty list on first use, even one that never logged in.
            if (!m_Messages.ContainsKey(mailbox))
            {
                m_Messages[mailbox] = new List<PSMFI>();
            }
            return m_Messages[mailbox];
        }

        private int Find(MKYI mkyi)
        {
            // -1 both when no one is logged in and when no message of the current mailbox has an
            // equal key.
            return m_Mailbox == null ? -1 : Box(m_Mailbox).FindIndex(p => p.mkyiMsg.Equals(mkyi));
        }

        private void Notify(int lparam, uint wparam)
        {
            // Copied to a local, so a concurrent SetNotificationMsg(null) between the check and
            // the call cannot make the call go through null.
            CWrapperClass.SetNotificationDelegate d = m_dNotify;
            if (d != null)
            {
                d(lparam, wparam);
            }
        }

        private int Position()
        {
            // Example: a play started at 1000 ms, read 2500 ms later on a 3000 ms message, gives
            // min(3000, 3500) = 3000. After a stop, the frozen m_PlayFrom is returned.
            return m_Playing ? Math.Min(m_PlayLength, m_PlayFrom + (int)(DateTime.Now - m_PlayStart).TotalMilliseconds) : m_PlayFrom;
        }

        private void PlayFrom(int position)
        {
            // Clamped to 0..length. Example: rewinding from 1500 by 4000 starts at 0. Skipping
            // past the end starts at the length, and the end timer fires at once.
            m_PlayFrom = Math.Max(0, Math.Min(position, m_PlayLength));
            m_PlayStart = DateTime.Now;
            m_Playing = true;
            // Each play gets a new generation, which its end callback captures.
            int run = ++m_PlayRun;
            // The callback checks its generation under the lock and returns if a newer play, stop
            // or logout has moved on. Otherwise it resets the position to 0 and sends the play-end
            // notice outside the lock.
            Restart(s => { lock (m_Sync) { if (run != m_PlayRun) return; m_Playing = false; m_PlayFrom = 0; } Notify(0, DefineConstant.VP_PLAY_END); }, m_PlayLength - m_PlayFrom);
        }

        /// <summary>
        /// Only one timer exists at a time. Login's connect notice uses the same timer, so a play,
        /// stop or logout within 500 ms of login cancels it. A null callback leaves no timer.
        /// Callers hold m_Sync.
        /// </summary>
        private void Restart(TimerCallback callback, int due)
        {
            if (m_Timer != null)
            {
                m_Timer.Dispose();
            }
            m_Timer = callback == null ? null : new Timer(callback, null, due, Timeout.Infinite);
        }

        private void Stop()
        {
            // Freezes the position before clearing m_Playing, because Position depends on that
            // flag.
            m_PlayFrom = Position();
            m_Playing = false;
            // Bumping the generation makes any end callback already under way return without
            // notifying.
            m_PlayRun++;
            Restart(null, 0);
        }

        /// <summary>
        /// Nothing to start. Always succeeds.
        /// </summary>
        public int VMAPI_Start(ref API_errInfo errInfo) { return DefineConstant.API_OK; }

        public int VMAPI_Login(API_LanInfo LanInfo, string strMailBoxNo, string strPasswd, out byte manager, out byte capacity, out byte version, ref API_errInfo errInfo)
        {
            lock (m_Sync)
            {
                // Out parameters must be set before the early return on a wrong password.
                manager = capacity = version = 0;
                // An unknown mailbox is registered with this password. A known one must match
                // exactly.
                if (m_Passwords.ContainsKey(strMailBoxNo) && m_Passwords[strMailBoxNo] != strPasswd)
                {
                    return Fail(ref errInfo, ERR_PASSWORD);
                }
                m_Passwords[strMailBoxNo] = strPasswd;
                m_Mailbox = strMailBoxNo;
                // manager receives the unread count (byRcvStat 0) cut to its low 8 bits, so 256
                // unread gives 0.
                manager = (byte)Box(m_Mailbox).FindAll(p => p.byRcvStat == 0).Count;
                version = DefineConstant.iSysVersion;
                // Reports the phone as connected half a second later, on the timer thread.
                Restart(s => Notify(0, DefineConstant.VP_EXT_CONNECT), 500);
                return DefineConstant.API_OK;
            }
        }

        public int VMAPI_ReadMBXSetting(out MBTI structMBTI, ref API_errInfo errInfo)
        {
            // Assigned before the login check because an out parameter must be set on every path.
            structMBTI = Blank<MBTI>();
            if (m_Mailbox == null)
            {
                return Fail(ref errInfo, ERR_LOGIN);
            }
            if (m_Settings.ContainsKey(m_Mailbox))
            {
                structMBTI = new StructComparer().copyMBTI(m_Settings[m_Mailbox]);
            }
            else
            {
                // Without a saved setting, only the mailbox number and its password are filled in,
                // both as BCD.
                structMBTI.byMbxAdr = Data.StringToBCD(m_Mailbox, DefineConstant.BCD_MBX);
                structMBTI.byMbxPass = Data.StringToBCD(m_Passwords[m_Mailbox], DefineConstant.BCD_PSS_MAX);
            }
            return DefineConstant.API_OK;
        }

        public int VMAPI_ReadMBXAddr(out MELI structMELI, ref API_errInfo errInfo)
        {
            structMELI = Blank<MELI>();
            // Lists every mailbox that has ever logged in, before the login check. wTotal counts
            // entries and indexes the next slot.
            foreach (string mailbox in m_Passwords.Keys)
            {
                structMELI.mel[structMELI.wTotal++].byMbxAdr = Data.StringToBCD(mailbox, DefineConstant.BCD_MBX);
            }
            return m_Mailbox == null ? Fail(ref errInfo, ERR_LOGIN) : DefineConstant.API_OK;
        }

        public int VMAPI_ReadMBXParam(out MVPI structMVPI, ref API_errInfo errInfo)
        {
            structMVPI = Blank<MVPI>();
            // Fixed ranges, the same for every mailbox.
            structMVPI.byMinMbxLeng = 2;
            structMVPI.byMaxMbxLeng = 8;
            structMVPI.byMinExtLeng = 1;
            structMVPI.byMaxExtLeng = DefineConstant.TELNO_MAX;
            structMVPI.byMinNtfRtry = 1;
            structMVPI.byMaxNtfRtry = 5;
            structMVPI.byMinNtfNoAnsDly = 1;
            structMVPI.byMaxNtfNoAnsDly = 99;
            structMVPI.byMaxNtfBusyDly = 99;
            structMVPI.wVMAKpLgnTm = 30;
            return m_Mailbox == null ? Fail(ref errInfo, ERR_LOGIN) : DefineConstant.API_OK;
        }

        /// <summary>
        /// iMsgStatus 0 all, 1 unread, 2 read.
        /// </summary>
        public int VMAPI_GetMessageID(int iMsgStatus, ArrayList arrayMKYI, ref API_errInfo errInfo)
        {
            if (m_Mailbox == null)
            {
                return Fail(ref errInfo, ERR_LOGIN);
            }
            foreach (PSMFI p in Box(m_Mailbox))
            {
                // Unread means byRcvStat is not 1. Status 1 takes messages with byRcvStat other
                // than 1, status 2 takes those equal to 1, and status 0 takes all. Any other
                // status acts as 1.
                if (iMsgStatus == 0 || (p.byRcvStat == 1) == (iMsgStatus == 2))
                {
                    arrayMKYI.Add(p.mkyiMsg);
                }
            }
            return DefineConstant.API_OK;
        }

        /// <summary>
        /// iMsgKind 0 the message with this key, 1 every message of the mailbox.
        /// </summary>
        public int VMAPI_GetMsgListData(int iMsgKind, MKYI mkyi, ArrayList arrayPSMFI, ref API_errInfo errInfo)
        {
            // Any iMsgKind other than 1 is treated as 0. The key is ignored for kind 1.
            int i = Find(mkyi);
            if (m_Mailbox == null)
            {
                return Fail(ref errInfo, ERR_LOGIN);
            }
            if (iMsgKind == 1)
            {
                arrayPSMFI.AddRange(Box(m_Mailbox));
                return DefineConstant.API_OK;
            }
            if (i < 0)
            {
                return Fail(ref errInfo, ERR_MESSAGE);
            }
            arrayPSMFI.Add(Box(m_Mailbox)[i]);
            return DefineConstant.API_OK;
        }

        public int VMAPI_ChangeMsgStatus(MKYI mkyi, int iMsgPattern, ref PSMFI psmfi, ref API_errInfo errInfo)
        {
            int i = Find(mkyi);
            if (i < 0)
            {
                return Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE);
            }
            PSMFI changed = Box(m_Mailbox)[i];
            // The status is overwritten with iMsgPattern as given, then stored back into the list
            // and returned.
            changed.byRcvStat = (byte)iMsgPattern;
            Box(m_Mailbox)[i] = changed;
            psmfi = changed;
            return DefineConstant.API_OK;
        }

        public int VMAPI_PlayMsg(int iMsgType, MKYI mkyi, uint iStartPos, ref API_errInfo errInfo)
        {
            lock (m_Sync)
            {
                int i = Find(mkyi);
                if (i < 0)
                {
                    return Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE);
                }
                PS_TRSMI record = Box(m_Mailbox)[i].psmsgi.trsmi;
                // Example: a message type other than 1 with a recorded size of 40000 plays for
                // 40000 / 8 = 5000 ms. Type 1 uses the comment size instead.
                m_PlayLength = (int)((iMsgType == 1 ? Data.dwCmtRecTm(record) : Data.dwMsgRecTm(record)) / BYTES_PER_MS);
                // The start position is read as milliseconds and clamped by PlayFrom.
                PlayFrom((int)iStartPos);
                return DefineConstant.API_OK;
            }
        }

        public int VMAPI_StopPauseMsg(ref uint iStopPos, ref API_errInfo errInfo)
        {
            lock (m_Sync)
            {
                Stop();
                // The stop position is in milliseconds. Passing it back to PlayMsg resumes from
                // there.
                iStopPos = (uint)m_PlayFrom;
                return DefineConstant.API_OK;
            }
        }

        public int VMAPI_FastForwardMsg(ref API_errInfo errInfo) { return Skip(SKIP_MS, ref errInfo); }

        public int VMAPI_RewindMsg(ref API_errInfo errInfo) { return Skip(-SKIP_MS, ref errInfo); }

        private int Skip(int ms, ref API_errInfo errInfo)
        {
            lock (m_Sync)
            {
                // Fails when paused, stopped or ended.
                if (!m_Playing)
                {
                    return Fail(ref errInfo, ERR_PLAY);
                }
                // Restarts from the shifted position, which also reschedules the end timer for the
                // remaining time.
                PlayFrom(Position() + ms);
                return DefineConstant.API_OK;
            }
        }

        /// <summary>
        /// The speed is ignored, so timing stays at normal speed.
        /// </summary>
        public int VMAPI_SetPlaySpeed(int iPlaySpeed, ref API_errInfo errInfo) { return DefineConstant.API_OK; }

        public int VMAPI_DeleteMsg(MKYI structMKYI, ref API_errInfo errInfo)
        {
            int i = Find(structMKYI);
            if (i < 0)
            {
                return Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE);
            }
            Box(m_Mailbox).RemoveAt(i);
            return DefineConstant.API_OK;
        }

        /// <summary>
        /// An 8 kHz 8-bit WAV of silence as long as the message, progress 0 and 100 around it.
        /// </summary>
        public int VMAPI_ExportMsg(MKYI structMKYI, int iMsgType, string strFileName, ref API_errInfo errInfo)
        {
            int i = Find(structMKYI);
            if (i < 0)
            {
                return Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE);
            }
            // The cancel flag is checked only after the message is found and then cleared, so one
            // export fails per cancel.
            if (m_Cancel)
            {
                m_Cancel = false;
                return Fail(ref errInfo, DefineConstant.APIERR_FILECANCEL);
            }
            // Progress is reported as 0 before the file is written and 100 after.
            if (m_dProgress != null) m_dProgress(0, 0);
            PS_TRSMI record = Box(m_Mailbox)[i].psmsgi.trsmi;
            // The recorded size in bytes becomes the number of 8-bit samples.
            int size = (int)(iMsgType == 1 ? Data.dwCmtRecTm(record) : Data.dwMsgRecTm(record));
            using (BinaryWriter w = new BinaryWriter(File.Create(strFileName)))
            {
                // A standard 44-byte WAV header: PCM format 1, one channel, 8000 samples and 8000
                // bytes a second, block align 1, 8 bits a sample. The RIFF size is 36 + size, the
                // file length minus 8. The zero bytes after it are the silence.
                w.Write(0x46464952); w.Write(36 + size); w.Write(0x45564157); w.Write(0x20746D66); w.Write(16);
                w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write(0x61746164); w.Write(size); w.Write(new byte[size]);
            }
            if (m_dProgress != null) m_dProgress(0, 100);
            return DefineConstant.API_OK;
        }

        public int VMAPI_GetAuthorityInfo(ref uint iPermission, ref API_errInfo errInfo)
        {
            // Set to 1 even when the call then fails for lack of a login.
            iPermission = 1;
            return m_Mailbox == null ? Fail(ref errInfo, ERR_LOGIN) : DefineConstant.API_OK;
        }

        public int VMAPI_ChkCallBackAvailable(MKYI structMKYI, ref uint iAvailable, ref API_errInfo errInfo)
        {
            int i = Find(structMKYI);
            if (i < 0)
            {
                return Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE);
            }
            // Every message is available except those with byRcvmKind 3.
            iAvailable = Box(m_Mailbox)[i].byRcvmKind != 3 ? 1u : 0u;
            return DefineConstant.API_OK;
        }

        public int VMAPI_CallBack(MKYI structMKYI, ref API_errInfo errInfo)
        {
            // Only checks that the message exists. Nothing else changes.
            return Find(structMKYI) < 0 ? Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE) : DefineConstant.API_OK;
        }

        public int VMAPI_WriteMBXSetting(MBTI structMBTI, ref API_errSetInfo errInfo)
        {
            if (m_Mailbox == null)
            {
                errInfo.kind = DefineConstant.API_ERROR;
                errInfo.errorCode = ERR_LOGIN;
                return DefineConstant.API_NG;
            }
            // Read back by ReadMBXSetting for this mailbox from now on.
            m_Settings[m_Mailbox] = new StructComparer().copyMBTI(structMBTI);
            return DefineConstant.API_OK;
        }

        public int VMAPI_DeleteAllMsg(string strMngPass, string strMBXNum, ref API_errInfo errInfo)
        {
            if (m_Mailbox == null)
            {
                return Fail(ref errInfo, ERR_LOGIN);
            }
            // Clears the mailbox named by strMBXNum, which need not be the logged-in one.
            // strMngPass is not checked.
            Box(strMBXNum).Clear();
            return DefineConstant.API_OK;
        }

        /// <summary>
        /// Each mailbox must have logged in once; it gets the message as a new unread transferred message.
        /// </summary>
        public int VMAPI_MessageTransfer(MKYI structMKYI, List<string> mailboxList, ref API_errInfo errInfo)
        {
            int i = Find(structMKYI);
            if (i < 0)
            {
                return Fail(ref errInfo, m_Mailbox == null ? ERR_LOGIN : ERR_MESSAGE);
            }
            // Every target must be known before any copy is added, so the transfer is all or
            // nothing.
            if (mailboxList.Count == 0 || !mailboxList.TrueForAll(m_Passwords.ContainsKey))
            {
                return Fail(ref errInfo, ERR_MAILBOX);
            }
            foreach (string mailbox in mailboxList)
            {
                PSMFI copy = Box(m_Mailbox)[i];
                DateTime now = DateTime.Now;
                ushort mbx;
                // A number that does not parse, or is above 65535, leaves 0 in wMbxNo.
                ushort.TryParse(mailbox, out mbx);
                // The message number is one more than the target's current count. Example: a
                // mailbox holding 2 messages gives the copy wNo 3. The year is stored as its last
                // two digits.
                copy.mkyiMsg = new MKYI { wMsgKind = 1, wNo = (ushort)(Box(mailbox).Count + 1), wMbxNo = mbx, byYY = (byte)(now.Year % 100), byMM = (byte)now.Month, byDD = (byte)now.Day, byHh = (byte)now.Hour, byMm = (byte)now.Minute, bySec = (byte)now.Second };
                copy.byRcvmKind = 1;
                copy.byRcvStat = 0;
                Box(mailbox).Add(copy);
            }
            return DefineConstant.API_OK;
        }

        public int VMAPI_SetNotificationMsg(CWrapperClass.SetNotificationDelegate md)
        {
            // The delegate is called on the timer thread.
            m_dNotify = md;
            return DefineConstant.API_OK;
        }

        public int VMAPI_SetCallbackProcessMsg(CWrapperClass.SetCallBackProgressDelegate md)
        {
            m_dProgress = md;
            return DefineConstant.API_OK;
        }

        /// <summary>
        /// Parameter 0 (cancel flag) with value 0 cancels the next export.
        /// </summary>
        public int VMAPI_SetAPIParam(int iParamType, int iParamValue, ref API_errInfo errInfo)
        {
            // Any other call clears the flag. Example: (0, 1) removes a pending cancel.
            m_Cancel = iParamType == 0 && iParamValue == 0;
            return DefineConstant.API_OK;
        }

        public int VMAPI_Logout(ref API_errInfo errInfo)
        {
            lock (m_Sync)
            {
                // Stops any play under the lock. Passwords, messages and settings are kept for the
                // next login.
                Stop();
                m_Mailbox = null;
                return DefineConstant.API_OK;
            }
        }

        public int VMAPI_KeepLogin(ref API_errInfo errInfo)
        {
            return m_Mailbox == null ? Fail(ref errInfo, ERR_LOGIN) : DefineConstant.API_OK;
        }

        public void VMAPI_End()
        {
            // Runs logout with a throwaway error record.
            API_errInfo errInfo = new API_errInfo();
            VMAPI_Logout(ref errInfo);
            // Drops the notification delegate. The progress delegate stays set.
            m_dNotify = null;
        }
    }
}
