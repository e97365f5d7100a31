// Stand-in for simple MAPI (MAPI32.DLL, the mail client's MAPISendMail), which exists only on Windows. It takes the
// same native MapiMessage (with its MapiFileDesc attachments) and, in place of opening the mail client's window,
// records the mail as one line in the outbox file (path in MAPI_OUTBOX, else "MAPI outbox.txt" in the application
// data folder): time, subject, then each attachment as path|name.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MAPI32
{
    public static class Mapi
    {
        const int SUCCESS_SUCCESS = 0, MAPI_E_ATTACHMENT_NOT_FOUND = 11, MAPI_E_FAILURE = 2;

        public static string OutboxPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("MAPI_OUTBOX");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MAPI outbox.txt") : path;
            }
        }

        /// <summary>MapiMessage: ulReserved, lpszSubject, lpszNoteText, lpszMessageType, lpszDateReceived,
        /// lpszConversationID, flFlags, lpOriginator, nRecipCount, lpRecips, nFileCount, lpFiles; each MapiFileDesc:
        /// ulReserved, flFlags, nPosition, lpszPathName, lpszFileName, lpFileType.</summary>
        public static int MAPISendMail(IntPtr session, IntPtr hwnd, IntPtr message, int flags, int reserved)
        {
            int ptr = IntPtr.Size;
            // Offsets with each field's natural alignment: strings and pointers take a pointer's size.
            int subjectAt = Align(4, ptr);
            int at = Align(subjectAt + 5 * ptr + 4, ptr) + ptr;  // nRecipCount, after flFlags and lpOriginator
            at = Align(at + 4, ptr) + ptr;                        // nFileCount, after lpRecips
            int fileCount = Marshal.ReadInt32(message, at);
            IntPtr files = Marshal.ReadIntPtr(message, Align(at + 4, ptr));
            StringBuilder line = new StringBuilder(DateTime.Now.ToString("s") + "\t" + Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(message, subjectAt)));
            int descSize = Align(Align(12, ptr) + 3 * ptr, ptr);
            for (int i = 0; i < fileCount; i++)
            {
                IntPtr desc = files + i * descSize;
                string path = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(desc, Align(12, ptr)));
                if (!File.Exists(path)) return MAPI_E_ATTACHMENT_NOT_FOUND;
                line.Append("\t" + path + "|" + Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(desc, Align(12, ptr) + ptr)));
            }
            try
            {
                File.AppendAllText(OutboxPath, line + Environment.NewLine);
            }
            catch (IOException)
            {
                return MAPI_E_FAILURE;
            }
            return SUCCESS_SUCCESS;
        }

        static int Align(int offset, int size) { return (offset + size - 1) / size * size; }
    }
}
