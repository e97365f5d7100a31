// Stand-in for the voice-mail maker's native API library (VMAPI.dll) and the voice-mail server behind it, which
// can't be had here. It has the library's entry points with their native arguments (records by pointer in the
// native byte layout, lists as a library-owned array and a count, Cdecl callbacks), so Wrapper's APIAdapter
// marshals to it exactly as it does to the native library; Wrapper.csproj compiles against this assembly instead of
// the DllImport declarations where the native library can't be loaded. It plays the server's part itself: the
// mailboxes, passwords, messages and mailbox settings live in a plain text file (path in VMAPI_MAILBOXES, else
// mailboxes.txt beside this assembly), re-read at login and rewritten after every change:
//   server  <ip> <port>                                  the address the programs must log in to
//   mailbox <number> <password|-> <manager password|-> <extension|-> <callback 0|1> <name...>
//   message <mailbox> <kind 0 received|1 transferred|2 broadcast|3 receipt> <no> <yyMMddHHmmss> <length ms>
//           <comment ms> <read 0|1> <from mailbox|-> <caller id|-> <caller name...|->
//   setting <mailbox> <the mailbox record last written by WriteMBXSetting, in hex>
// The extension's phone "connects" half a second after login (none without an extension); playing ends with a
// play-end notification after the rest of the message's length; every second the session checks the file: a
// missing file ends it as a LAN disconnect (1), a removed mailbox as a server reset (2).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Wrapper
{
    public static class VMAPI
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void NotifyProc(int lparam, uint wparam);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void ProgressProc(int lparam, int wparam);

        const uint VP_PLAY_END = 0x80010000, VP_CALL_DISCON = 0x80010003, VP_EXT_CONNECT = 0x80010004;
        const int OK = 0, NG = -1;
        // Error codes (kind 'E'): no server at that address, no such mailbox, wrong password, not logged in, no such
        // message, no such transfer target, phone not connected, nothing playing, wrong manager password, file
        // error, bad parameter; and the native cancel code.
        const uint E_CONNECT = 0x3001, E_MAILBOX = 0x3002, E_PASSWORD = 0x3003, E_LOGIN = 0x3010, E_MESSAGE = 0x3020,
            E_TARGET = 0x3021, E_PHONE = 0x3022, E_NOTPLAYING = 0x3023, E_MANAGER = 0x3030, E_FILE = 0x3040,
            E_PARAM = 0x3050, APIERR_FILECANCEL = 10616851;
        // ATFW_AT: offset of the auto-forwarding record (flag, then the mailbox in BCD) in the mailbox record.
        const int ATFW_AT = 422;
        const int MBTI_SIZE = 1702, MKYI_SIZE = 12, PSMFI_SIZE = 128, MEL_SIZE = 48, CANCEL_FLAG = 0, SKIP_MS = 4000;
        static readonly double[] Speeds = { 0.5, 0.7, 1.0, 1.0, 1.5, 1.5, 2.0 };
        // MVPI: mailbox length 2-8, extension length 1-32, notification retries 1-5, no-answer delay 1-99, busy
        // delay 0-99, keep-login 30 min, DTMF argument length 4, mailbox password length 8.
        static readonly byte[] Params = { 2, 8, 1, 32, 1, 5, 1, 99, 0, 99, 30, 0, 4, 8, 0, 0 };

        class Mailbox { public string No, Password, Manager, Extension, Name; public bool CallBack; public byte[] Setting; }
        class Message
        {
            public string Mbx, From, CallerId, CallerName; public int Kind, No, Length, Comment; public bool Read; public DateTime Received;
        }

        static readonly object Sync = new object();
        static List<string> m_Server = new List<string>();
        static List<Mailbox> m_Mailboxes = new List<Mailbox>();
        static List<Message> m_Messages = new List<Message>();
        static Mailbox m_Login;
        static bool m_UMA, m_Connected, m_Playing, m_Cancel;
        static Message m_PlayMsg;
        static int m_PlayLength, m_PlayFrom, m_PlayRun, m_Speed = 2;
        static DateTime m_PlayStart;
        static Delegate m_Notify, m_Progress;
        static Timer m_PlayTimer, m_ConnectTimer, m_KeepTimer;
        static IntPtr m_List = IntPtr.Zero;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("VMAPI_MAILBOXES");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetDirectoryName(typeof(VMAPI).Assembly.Location), "mailboxes.txt") : path;
            }
        }

        #region file
        static bool Load()
        {
            if (!File.Exists(FilePath)) return false;
            List<Mailbox> mailboxes = new List<Mailbox>();
            List<Message> messages = new List<Message>();
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] f = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length == 0 || f[0].StartsWith("#")) continue;
                if (f[0] == "server") m_Server = f.Skip(1).ToList();
                else if (f[0] == "mailbox" && f.Length >= 6)
                    mailboxes.Add(new Mailbox { No = f[1], Password = Opt(f[2]), Manager = Opt(f[3]), Extension = Opt(f[4]), CallBack = f[5] == "1", Name = string.Join(" ", f.Skip(6)) });
                else if (f[0] == "message" && f.Length >= 11)
                    messages.Add(new Message
                    {
                        Mbx = f[1], Kind = int.Parse(f[2]), No = int.Parse(f[3]), Received = DateTime.ParseExact(f[4], "yyMMddHHmmss", null),
                        Length = int.Parse(f[5]), Comment = int.Parse(f[6]), Read = f[7] == "1", From = Opt(f[8]), CallerId = Opt(f[9]), CallerName = Opt(string.Join(" ", f.Skip(10)))
                    });
                else if (f[0] == "setting" && f.Length == 3)
                    foreach (Mailbox m in mailboxes.Where(m => m.No == f[1])) m.Setting = Enumerable.Range(0, f[2].Length / 2).Select(i => Convert.ToByte(f[2].Substring(i * 2, 2), 16)).ToArray();
            }
            m_Mailboxes = mailboxes;
            m_Messages = messages;
            return true;
        }

        static bool Save()
        {
            StringBuilder sb = new StringBuilder("server " + string.Join(" ", m_Server) + "\n");
            foreach (Mailbox m in m_Mailboxes)
                sb.AppendFormat("mailbox {0} {1} {2} {3} {4} {5}\n", m.No, Dash(m.Password), Dash(m.Manager), Dash(m.Extension), m.CallBack ? 1 : 0, m.Name);
            foreach (Message m in m_Messages)
                sb.AppendFormat("message {0} {1} {2} {3:yyMMddHHmmss} {4} {5} {6} {7} {8} {9}\n", m.Mbx, m.Kind, m.No, m.Received, m.Length, m.Comment, m.Read ? 1 : 0, Dash(m.From), Dash(m.CallerId), Dash(m.CallerName));
            foreach (Mailbox m in m_Mailboxes.Where(m => m.Setting != null))
                sb.AppendFormat("setting {0} {1}\n", m.No, BitConverter.ToString(m.Setting).Replace("-", ""));
            try
            {
                string temp = FilePath + ".tmp";
                File.WriteAllText(temp, sb.ToString());
                if (File.Exists(FilePath)) File.Replace(temp, FilePath, null); else File.Move(temp, FilePath);
                return true;
            }
            catch (IOException) { return false; }
        }

        static string Opt(string s) { return s == "-" ? "" : s; }
        static string Dash(string s) { return string.IsNullOrEmpty(s) ? "-" : s; }
        #endregion

        #region records
        static int Error(IntPtr pErr, uint code)
        {
            if (pErr != IntPtr.Zero) { Marshal.WriteByte(pErr, 0, (byte)'E'); Marshal.WriteInt32(pErr, 4, (int)code); }
            return NG;
        }

        static int Done(IntPtr pErr)
        {
            if (pErr != IntPtr.Zero) { Marshal.WriteByte(pErr, 0, 0); Marshal.WriteInt32(pErr, 4, 0); }
            return OK;
        }

        static void Put(IntPtr p, int offset, byte[] bytes) { Marshal.Copy(bytes, 0, p + offset, bytes.Length); }

        /// <summary>Two digits a byte, 0xF after an odd last digit, 0xFF past the end.</summary>
        static byte[] Bcd(string digits, int length)
        {
            byte[] b = Enumerable.Repeat((byte)0xFF, length).ToArray();
            for (int i = 0; i < digits.Length && i / 2 < length; i++)
                b[i / 2] = (byte)(i % 2 == 0 ? ((digits[i] - '0') << 4) | 0x0F : (b[i / 2] & 0xF0) | (digits[i] - '0'));
            return b;
        }

        static string Digits(byte[] bcd)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bcd)
            {
                if (b >> 4 > 9) break;
                sb.Append(b >> 4);
                if ((b & 0x0F) > 9) break;
                sb.Append(b & 0x0F);
            }
            return sb.ToString();
        }

        static byte[] Text(string s, int length)
        {
            byte[] b = new byte[length];
            byte[] t = Encoding.GetEncoding(1252).GetBytes(s ?? "");
            Array.Copy(t, b, Math.Min(t.Length, length - 1));
            return b;
        }

        /// <summary>Bytes of voice data for a length: UMA counts 8000 bytes a second, VMA IMA-ADPCM blocks
        /// (256 bytes of 505 samples at 8 kHz).</summary>
        static uint Bytes(int ms) { return m_UMA ? (uint)ms * 8 : (uint)((long)ms * 2048 / 505); }

        static byte[] Key(Message m)
        {
            ushort mbx;
            ushort.TryParse(m.Mbx, out mbx);
            byte[] b = new byte[MKYI_SIZE];
            BitConverter.GetBytes((ushort)m.Kind).CopyTo(b, 0);
            BitConverter.GetBytes((ushort)m.No).CopyTo(b, 2);
            BitConverter.GetBytes(mbx).CopyTo(b, 4);
            DateTime t = m.Received;
            new[] { (byte)(t.Year % 100), (byte)t.Month, (byte)t.Day, (byte)t.Hour, (byte)t.Minute, (byte)t.Second }.CopyTo(b, 6);
            return b;
        }

        static Message Find(IntPtr pMKYI)
        {
            byte[] key = new byte[MKYI_SIZE];
            Marshal.Copy(pMKYI, key, 0, MKYI_SIZE);
            return m_Messages.FirstOrDefault(m => m_Login != null && m.Mbx == m_Login.No && Key(m).SequenceEqual(key));
        }

        /// <summary>The list record (PSMFI) of a message, its last 52 bytes laid out by kind as Data reads them.</summary>
        static byte[] Record(Message m)
        {
            byte[] r = new byte[PSMFI_SIZE];
            Key(m).CopyTo(r, 0);
            DateTime keep = m.Received.AddDays(30);
            new[] { (byte)m.Kind, new byte[] { 0xF0, 0x20, 0x40, 0x50 }[m.Kind], (byte)(m.Read ? 1 : 0), (byte)(keep.Year % 100), (byte)keep.Month, (byte)keep.Day, (byte)keep.Hour }.CopyTo(r, 12);
            Bcd(m.CallerId ?? "", 10).CopyTo(r, 19);
            Text(m.CallerName, 41).CopyTo(r, 29);
            byte[] info = new byte[52];
            byte[] from = Bcd(m.From ?? "", 4);
            BitConverter.GetBytes(Bytes(m.Length)).CopyTo(info, 0);
            switch (m.Kind)
            {
                case 0:
                case 2:
                    from.CopyTo(info, 4);
                    break;
                case 1:
                    BitConverter.GetBytes(Bytes(m.Comment)).CopyTo(info, 4);
                    from.CopyTo(info, 8);
                    Bcd("", 8).CopyTo(info, 12);
                    info[20] = 1;
                    Bcd(m.CallerId ?? "", 10).CopyTo(info, 21);
                    Text(m.CallerName, 20).CopyTo(info, 31);
                    break;
                case 3:
                    info = new byte[52];
                    from.CopyTo(info, 0);
                    break;
            }
            info.CopyTo(r, 76);
            return r;
        }

        static IntPtr List(List<byte[]> records, int size, out int count)
        {
            if (m_List != IntPtr.Zero) Marshal.FreeHGlobal(m_List);
            m_List = Marshal.AllocHGlobal(Math.Max(1, records.Count * size));
            for (int i = 0; i < records.Count; i++) Put(m_List, i * size, records[i]);
            count = records.Count;
            return m_List;
        }

        /// <summary>Which program logs in (UMA or VMA): the first of them on the calling stack.</summary>
        static bool CalledByUMA()
        {
            foreach (StackFrame frame in new StackTrace().GetFrames())
            {
                string name = frame.GetMethod().DeclaringType?.Assembly.GetName().Name;
                if (name == "UMA") return true;
                if (name == "VMA") return false;
            }
            return true;
        }
        #endregion

        #region notifications and play timing
        static void Notify(int lparam, uint wparam)
        {
            Delegate d = m_Notify;
            if (d != null) d.DynamicInvoke(lparam, wparam);
        }

        static int Position()
        {
            if (!m_Playing) return m_PlayFrom;
            return Math.Min(m_PlayLength, m_PlayFrom + (int)((DateTime.Now - m_PlayStart).TotalMilliseconds * Speeds[m_Speed]));
        }

        static void PlayFrom(int position)
        {
            m_PlayFrom = Math.Max(0, Math.Min(position, m_PlayLength));
            m_PlayStart = DateTime.Now;
            m_Playing = true;
            int run = ++m_PlayRun;
            Change(ref m_PlayTimer, s => PlayEnd(run), (int)((m_PlayLength - m_PlayFrom) / Speeds[m_Speed]), Timeout.Infinite);
        }

        static void StopPlay()
        {
            m_PlayFrom = Position();
            m_Playing = false;
            m_PlayRun++;
            Change(ref m_PlayTimer, null, 0, 0);
        }

        static void PlayEnd(int run)
        {
            lock (Sync)
            {
                if (!m_Playing || run != m_PlayRun) return;
                m_Playing = false;
                m_PlayFrom = 0;
            }
            Notify(0, VP_PLAY_END);
        }

        static void Change(ref Timer timer, TimerCallback callback, int due, int period)
        {
            if (timer != null) timer.Dispose();
            timer = callback == null ? null : new Timer(callback, null, due, period);
        }

        static void KeepAlive(object state)
        {
            int reason;
            lock (Sync)
            {
                if (m_Login == null) return;
                try
                {
                    if (!File.Exists(FilePath)) reason = 1;
                    else if (File.ReadAllLines(FilePath).Any(l => l.Trim().StartsWith("mailbox " + m_Login.No + " "))) return;
                    else reason = 2;
                }
                catch (IOException) { return; }
                EndSession();
            }
            Notify(reason, VP_CALL_DISCON);
        }

        static void EndSession()
        {
            StopPlay();
            Change(ref m_ConnectTimer, null, 0, 0);
            Change(ref m_KeepTimer, null, 0, 0);
            m_Login = null;
            m_Connected = false;
        }
        #endregion

        #region entry points
        public static int VMAPI_Start(IntPtr pErr)
        {
            lock (Sync) return File.Exists(FilePath) ? Done(pErr) : Error(pErr, E_FILE);
        }

        public static int VMAPI_Login(IntPtr pLanInfo, string strMailBoxNo, string strPasswd, out byte manager, out byte capacity, out byte version, IntPtr pErr)
        {
            manager = capacity = version = 0;
            lock (Sync)
            {
                byte[] lan = new byte[24];
                Marshal.Copy(pLanInfo, lan, 0, lan.Length);
                string ip = Encoding.ASCII.GetString(lan, 0, 20).Split('\0')[0];
                if (!Load()) return Error(pErr, E_FILE);
                if (m_Server.Count < 2 || m_Server[0] != ip || m_Server[1] != BitConverter.ToInt32(lan, 20).ToString()) return Error(pErr, E_CONNECT);
                Mailbox mbx = m_Mailboxes.FirstOrDefault(m => m.No == strMailBoxNo);
                if (mbx == null) return Error(pErr, E_MAILBOX);
                if (mbx.Password != (strPasswd ?? "")) return Error(pErr, E_PASSWORD);
                EndSession();
                m_Login = mbx;
                m_UMA = CalledByUMA();
                int count = m_Messages.Count(m => m.Mbx == mbx.No);
                manager = (byte)Math.Min(255, m_Messages.Count(m => m.Mbx == mbx.No && !m.Read));
                capacity = (byte)(count >= 90 ? 1 : 0);
                version = (byte)(m_UMA ? 0x30 : 33);
                if (mbx.Extension != "")
                    Change(ref m_ConnectTimer, s => { lock (Sync) { if (m_Login == null) return; m_Connected = true; } Notify(0, VP_EXT_CONNECT); }, 500, Timeout.Infinite);
                return Done(pErr);
            }
        }

        public static int VMAPI_ReadMBXSetting(IntPtr pMBTI, IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                byte[] r = m_Login.Setting;
                if (r == null)
                {
                    r = new byte[MBTI_SIZE];
                    string[] name = (m_Login.Name + " ").Split(new[] { ' ' }, 2);
                    Bcd(m_Login.No, 4).CopyTo(r, 0);
                    Bcd(m_Login.Extension, 4).CopyTo(r, 4);
                    Text(name[0], 20).CopyTo(r, 8);
                    Text(name[1].Trim(), 20).CopyTo(r, 28);
                    Bcd(m_Login.Password, 8).CopyTo(r, 48);
                }
                Put(pMBTI, 0, r);
                return Done(pErr);
            }
        }

        public static int VMAPI_ReadMBXAddr(IntPtr pMELI, IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                Marshal.WriteInt16(pMELI, 0, (short)m_Mailboxes.Count);
                for (int i = 0; i < m_Mailboxes.Count && i < 1024; i++)
                {
                    string[] name = (m_Mailboxes[i].Name + " ").Split(new[] { ' ' }, 2);
                    Put(pMELI, 2 + i * MEL_SIZE, Bcd(m_Mailboxes[i].No, 4).Concat(Bcd(m_Mailboxes[i].Extension, 4)).Concat(Text(name[0], 20)).Concat(Text(name[1].Trim(), 20)).ToArray());
                }
                return Done(pErr);
            }
        }

        public static int VMAPI_ReadMBXParam(IntPtr pMVPI, IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                Put(pMVPI, 0, Params);
                return Done(pErr);
            }
        }

        /// <summary>Keys of the mailbox's messages: iMsgStatus 0 all, 1 unread, 2 read.</summary>
        public static int VMAPI_GetMessageID(int iMsgStatus, out IntPtr pMKYI, out int count, IntPtr pErr)
        {
            lock (Sync)
            {
                pMKYI = IntPtr.Zero;
                count = 0;
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (iMsgStatus < 0 || iMsgStatus > 2) return Error(pErr, E_PARAM);
                pMKYI = List(m_Messages.Where(m => m.Mbx == m_Login.No && (iMsgStatus == 0 || m.Read == (iMsgStatus == 2))).Select(Key).ToList(), MKYI_SIZE, out count);
                return Done(pErr);
            }
        }

        /// <summary>List records: iMsgKind 0 the message with this key, 1 every message of the mailbox.</summary>
        public static int VMAPI_GetMsgListData(int iMsgKind, IntPtr pMKYI, out IntPtr pPSMFI, out int count, IntPtr pErr)
        {
            lock (Sync)
            {
                pPSMFI = IntPtr.Zero;
                count = 0;
                if (m_Login == null) return Error(pErr, E_LOGIN);
                List<Message> found;
                if (iMsgKind == 1) found = m_Messages.Where(m => m.Mbx == m_Login.No).ToList();
                else if (iMsgKind == 0) found = new[] { Find(pMKYI) }.Where(m => m != null).ToList();
                else return Error(pErr, E_PARAM);
                if (iMsgKind == 0 && found.Count == 0) return Error(pErr, E_MESSAGE);
                pPSMFI = List(found.Select(Record).ToList(), PSMFI_SIZE, out count);
                return Done(pErr);
            }
        }

        /// <summary>iMsgPattern 0 unread, 1 read; the updated record comes back in pPSMFI.</summary>
        public static int VMAPI_ChangeMsgStatus(IntPtr pMKYI, int iMsgPattern, IntPtr pPSMFI, IntPtr pErr)
        {
            lock (Sync)
            {
                Message m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (m == null) return Error(pErr, E_MESSAGE);
                if (iMsgPattern != 0 && iMsgPattern != 1) return Error(pErr, E_PARAM);
                m.Read = iMsgPattern == 1;
                if (!Save()) return Error(pErr, E_FILE);
                Put(pPSMFI, 0, Record(m));
                return Done(pErr);
            }
        }

        /// <summary>iMsgType 0 the message, 1 its comment.</summary>
        public static int VMAPI_PlayMsg(int iMsgType, IntPtr pMKYI, uint iStartPos, IntPtr pErr)
        {
            lock (Sync)
            {
                Message m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (!m_Connected) return Error(pErr, E_PHONE);
                if (m == null || (iMsgType == 1 ? m.Comment : m.Length) == 0) return Error(pErr, E_MESSAGE);
                m_PlayMsg = m;
                m_PlayLength = iMsgType == 1 ? m.Comment : m.Length;
                PlayFrom((int)iStartPos);
                return Done(pErr);
            }
        }

        public static int VMAPI_StopPauseMsg(ref uint iStopPos, IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                StopPlay();
                iStopPos = (uint)m_PlayFrom;
                return Done(pErr);
            }
        }

        public static int VMAPI_FastForwardMsg(IntPtr pErr) { return Skip(SKIP_MS, pErr); }

        public static int VMAPI_RewindMsg(IntPtr pErr) { return Skip(-SKIP_MS, pErr); }

        static int Skip(int ms, IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (!m_Playing) return Error(pErr, E_NOTPLAYING);
                PlayFrom(Position() + ms);
                return Done(pErr);
            }
        }

        /// <summary>Levels 0, 1, 2, 4, 6 play at 0.5, 0.7, 1.0, 1.5 and 2.0 times.</summary>
        public static int VMAPI_SetPlaySpeed(int iPlaySpeed, IntPtr pErr)
        {
            lock (Sync)
            {
                if (iPlaySpeed < 0 || iPlaySpeed >= Speeds.Length) return Error(pErr, E_PARAM);
                int position = Position();
                m_Speed = iPlaySpeed;
                if (m_Playing) PlayFrom(position);
                return Done(pErr);
            }
        }

        public static int VMAPI_DeleteMsg(IntPtr pMKYI, IntPtr pErr)
        {
            lock (Sync)
            {
                Message m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (m == null) return Error(pErr, E_MESSAGE);
                m_Messages.Remove(m);
                return Save() ? Done(pErr) : Error(pErr, E_FILE);
            }
        }

        /// <summary>Writes the message (iMsgType 0) or its comment (1) as an 8 kHz 8-bit WAV of its length,
        /// reporting progress 0-100; a cancel (SetAPIParam CANCEL_FLAG 0) stops it with APIERR_FILECANCEL.</summary>
        public static int VMAPI_ExportMsg(IntPtr pMKYI, int iMsgType, string strFileName, IntPtr pErr)
        {
            Message m;
            lock (Sync)
            {
                m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (m == null) return Error(pErr, E_MESSAGE);
            }
            int samples = (iMsgType == 1 ? m.Comment : m.Length) * 8;
            try
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(strFileName)))
                {
                    w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                    w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                    w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples);
                    for (int step = 0; step <= 10; step++)
                    {
                        bool cancel;
                        lock (Sync) { cancel = m_Cancel; m_Cancel = false; }
                        if (cancel) { w.Close(); File.Delete(strFileName); return Error(pErr, APIERR_FILECANCEL); }
                        // The data chunk holds only silence, since 8-bit WAV samples are unsigned
                        // and 0x80 is their midpoint. There is no recorded voice behind it, where
                        // the native library exports the message's own audio.
                        if (step > 0) w.Write(Enumerable.Repeat((byte)0x80, samples * step / 10 - samples * (step - 1) / 10).ToArray());
                        Delegate d = m_Progress;
                        if (d != null) d.DynamicInvoke(0, step * 10);
                    }
                }
            }
            catch (IOException) { return Error(pErr, E_FILE); }
            catch (UnauthorizedAccessException) { return Error(pErr, E_FILE); }
            return Done(pErr);
        }

        /// <summary>1 when the mailbox may call back.</summary>
        public static int VMAPI_GetAuthorityInfo(ref uint iPermission, IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                iPermission = m_Login.CallBack ? 1u : 0u;
                return Done(pErr);
            }
        }

        /// <summary>1 when the message names a caller or a sending mailbox to call.</summary>
        public static int VMAPI_ChkCallBackAvailable(IntPtr pMKYI, ref uint iAvailable, IntPtr pErr)
        {
            lock (Sync)
            {
                Message m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (m == null) return Error(pErr, E_MESSAGE);
                iAvailable = (m.CallerId != "" || m.From != "") ? 1u : 0u;
                return Done(pErr);
            }
        }

        /// <summary>Connects the mailbox's phone to the caller (or the sending mailbox's extension).</summary>
        public static int VMAPI_CallBack(IntPtr pMKYI, IntPtr pErr)
        {
            lock (Sync)
            {
                Message m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (m == null) return Error(pErr, E_MESSAGE);
                if (!m_Connected) return Error(pErr, E_PHONE);
                string number = m.CallerId != "" ? m.CallerId : m_Mailboxes.Where(x => x.No == m.From).Select(x => x.Extension).FirstOrDefault();
                if (string.IsNullOrEmpty(number)) return Error(pErr, E_TARGET);
                // The stub places no call: it only writes the extension and the number to standard
                // error. The native library connects the phone to that number instead.
                Console.Error.WriteLine("VMAPI stand-in: extension {0} calls back {1}", m_Login.Extension, number);
                return Done(pErr);
            }
        }

        /// <summary>Stores the mailbox record; a changed password (BCD at byte 48) becomes the login password.</summary>
        public static int VMAPI_WriteMBXSetting(IntPtr pMBTI, IntPtr pErrSet)
        {
            lock (Sync)
            {
                if (pErrSet != IntPtr.Zero) Marshal.Copy(new byte[12], 0, pErrSet, 12);
                if (m_Login == null) { Marshal.WriteByte(pErrSet, 1, (byte)'E'); Marshal.WriteInt32(pErrSet, 4, (int)E_LOGIN); return NG; }
                byte[] r = new byte[MBTI_SIZE];
                Marshal.Copy(pMBTI, r, 0, r.Length);
                // Active auto forwarding must name a mailbox of this server: refused with error location 45
                // (the forwarding mailbox).
                if (r[ATFW_AT] == 1 && !m_Mailboxes.Any(m => m.No == Digits(r.Skip(ATFW_AT + 1).Take(4).ToArray())))
                {
                    Marshal.WriteByte(pErrSet, 1, (byte)'E');
                    Marshal.WriteInt32(pErrSet, 4, (int)E_PARAM);
                    Marshal.WriteInt16(pErrSet, 10, 45);
                    return NG;
                }
                byte[] pass = r.Skip(48).Take(8).ToArray();
                if (!pass.SequenceEqual(Bcd(m_Login.Password, 8))) m_Login.Password = Digits(pass);
                m_Login.Setting = r;
                if (Save()) return OK;
                Marshal.WriteByte(pErrSet, 1, (byte)'E');
                Marshal.WriteInt32(pErrSet, 4, (int)E_FILE);
                return NG;
            }
        }

        public static int VMAPI_DeleteAllMsg(string strMngPass, string strMBXNum, IntPtr pErr)
        {
            lock (Sync)
            {
                Mailbox mbx = m_Mailboxes.FirstOrDefault(m => m.No == strMBXNum);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (mbx == null) return Error(pErr, E_MAILBOX);
                if (mbx.Manager != (strMngPass ?? "")) return Error(pErr, E_MANAGER);
                m_Messages.RemoveAll(m => m.Mbx == mbx.No);
                return Save() ? Done(pErr) : Error(pErr, E_FILE);
            }
        }

        /// <summary>Copies the message to each mailbox as a new unread transferred message from this mailbox.</summary>
        public static int VMAPI_MessageTransfer(IntPtr pMKYI, string[] mailboxes, int count, IntPtr pErr)
        {
            lock (Sync)
            {
                Message m = Find(pMKYI);
                if (m_Login == null) return Error(pErr, E_LOGIN);
                if (m == null) return Error(pErr, E_MESSAGE);
                if (count == 0 || mailboxes.Take(count).Any(no => !m_Mailboxes.Any(x => x.No == no))) return Error(pErr, E_TARGET);
                foreach (string no in mailboxes.Take(count))
                    m_Messages.Add(new Message
                    {
                        Mbx = no, Kind = 1, No = m_Messages.Where(x => x.Mbx == no).Select(x => x.No).DefaultIfEmpty(0).Max() + 1, Received = DateTime.Now,
                        Length = m.Length, From = m_Login.No, CallerId = m.CallerId, CallerName = m.CallerName
                    });
                return Save() ? Done(pErr) : Error(pErr, E_FILE);
            }
        }

        public static int VMAPI_SetNotificationMsg(IntPtr fn)
        {
            m_Notify = fn == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(fn, typeof(NotifyProc));
            return OK;
        }

        public static int VMAPI_SetCallbackProcessMsg(IntPtr fn)
        {
            m_Progress = fn == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(fn, typeof(ProgressProc));
            return OK;
        }

        /// <summary>CANCEL_FLAG (0) with value 0 cancels the export under way or the next one.</summary>
        public static int VMAPI_SetAPIParam(int iParamType, int iParamValue, IntPtr pErr)
        {
            lock (Sync)
            {
                if (iParamType != CANCEL_FLAG) return Error(pErr, E_PARAM);
                m_Cancel = iParamValue == 0;
                return Done(pErr);
            }
        }

        public static int VMAPI_Logout(IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                EndSession();
                return Done(pErr);
            }
        }

        /// <summary>Keeps the session: checks the server (the file) every second until logout.</summary>
        public static int VMAPI_KeepLogin(IntPtr pErr)
        {
            lock (Sync)
            {
                if (m_Login == null) return Error(pErr, E_LOGIN);
                Change(ref m_KeepTimer, KeepAlive, 1000, 1000);
                return Done(pErr);
            }
        }

        public static void VMAPI_End()
        {
            lock (Sync) EndSession();
            m_Notify = m_Progress = null;
        }
        #endregion
    }
}
