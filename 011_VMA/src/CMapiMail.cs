/*
 * Opens a mail message through MAPISendMail, with the paths in Files as attachments. The call runs
 * on a background STA thread. ShowDialog blocks only until ShowMail has built the message and its
 * unmanaged attachment array and set the event, so it returns while the send call may still be
 * open. The worker frees the attachment array once the call ends. Files must be filled before
 * ShowDialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using System.IO;

namespace VMA
{
    public class CMapiMail
    {
        #region member
       
        /// <summary>
        /// Holds full file paths; an item that is not a string reaches AllocateAttachments as a
        /// null path through the as cast.
        /// </summary>
        private ArrayList m_AlFiles = null;
        private ManualResetEvent m_ManualResetEvent = null;

        #endregion
        #region constructor

        public CMapiMail()
        {
            m_AlFiles = new ArrayList();
            // Manual reset keeps the event signaled until ShowDialog resets it, leaving the
            // instance ready for another call.
            m_ManualResetEvent = new ManualResetEvent(false);
        }

        #endregion
        #region proprety

        public ArrayList Files
        {
            get
            {
                return m_AlFiles;
            }
        }

        #endregion
        #region mehod

        public void ShowDialog()
        {
            Thread thread = new Thread(ShowMail);
            // As a background thread, an open send call does not keep the process running at exit.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            
            m_ManualResetEvent.WaitOne();
            // Rearms the event so the next ShowDialog waits again.
            m_ManualResetEvent.Reset();    
        }

        private void ShowMail()
        {
            MapiMessage message = new MapiMessage();

            // With no files, m_Files stays zero and m_iFileCount stays 0.
            if (m_AlFiles.Count > 0)
                message.m_Files = AllocateAttachments(out message.m_iFileCount);            

            // Signals before the send, not after it, so the caller is released as soon as the
            // message is ready.
            m_ManualResetEvent.Set();

            // mail done for asynchrone call
            try
            {
                MAPISendMail((IntPtr)0, (IntPtr)0, message, 8, 0);
            }
            catch (DllNotFoundException)
            {
                // MAPI32.DLL exists only on Windows; elsewhere the same message goes to its
                // stand-in (stubs/MAPI).
                IntPtr pMessage = Marshal.AllocHGlobal(Marshal.SizeOf(message));
                // Copies the fields, strings included, into the fresh unmanaged block; false is
                // right because the block holds no earlier structure to free.
                Marshal.StructureToPtr(message, pMessage, false);
                MAPI32.Mapi.MAPISendMail((IntPtr)0, (IntPtr)0, pMessage, 8, 0);
                // Frees the unmanaged strings that StructureToPtr allocated, before FreeHGlobal
                // releases the block itself.
                Marshal.DestroyStructure(pMessage, typeof(MapiMessage));
                Marshal.FreeHGlobal(pMessage);
            }

            // DeallocateFiles also checks for a zero pointer, because over 100 files the array is
            // never allocated.
            if (m_AlFiles.Count > 0)
                DeallocateFiles(message);
        }

        /// <summary>
        /// Walks the array in steps of one entry size, freeing each entry's marshaled path and name
        /// strings, then frees the array block.
        /// </summary>
        private void DeallocateFiles(MapiMessage message)
        {
            if (message.m_Files != (IntPtr)0)
            {
                Type t = typeof(MapiFileDesc);
                int strSize = Marshal.SizeOf(t);
                long lpStr = (long)message.m_Files;

                for (int j = 0; j < message.m_iFileCount; j++)
                {
                    Marshal.DestroyStructure((IntPtr)lpStr, t);
                    lpStr += strSize;
                }

                Marshal.FreeHGlobal(message.m_Files);
            }            
        }

        /// <summary>
        /// Builds one contiguous array of MapiFileDesc entries. With 3 files and an entry size s,
        /// it allocates 3*s bytes and writes entries at base, base+s and base+2s. Zero files or
        /// more than 100 return a zero pointer with count 0, so the message carries no attachments.
        /// </summary>
        private IntPtr AllocateAttachments(out int fileCount)
        {
            fileCount = 0;
            if (m_AlFiles == null)
                return (IntPtr)0;
            if ((m_AlFiles.Count <= 0) || (m_AlFiles.Count > 100))
                return (IntPtr)0;

            Type fileDescType = typeof(MapiFileDesc);
            int fsize = Marshal.SizeOf(fileDescType);
            IntPtr atPtr = Marshal.AllocHGlobal(m_AlFiles.Count * fsize);

            MapiFileDesc mapidesc = new MapiFileDesc();
            // Every entry shares this m_iPosition value and differs only in path and name.
            mapidesc.m_iPosition = -1;
            long lpStr = (long)atPtr;
            for (int i = 0; i < m_AlFiles.Count; i++)
            {
                string strPath = m_AlFiles[i] as String;

                // The attachment name is the last path segment, e.g. C:\a\b.txt gives b.txt.
                mapidesc.m_strName = Path.GetFileName(strPath);
                mapidesc.m_strPath = strPath;
                Marshal.StructureToPtr(mapidesc, (System.IntPtr)lpStr, false);
                lpStr += fsize;
            }

            fileCount = m_AlFiles.Count;
            return atPtr;
        }

        [DllImport("MAPI32.DLL")]
        static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flg, int rsv);

        #endregion
    }
    
    #region mapi message class

    /// <summary>
    /// With sequential layout, the field order and types set the native layout, so reordering or
    /// retyping fields changes what MAPISendMail reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    class MapiMessage
    {
        public int m_iReserved;
        public String m_strSubject;
        public String m_strNoteText;
        public String m_strMessageType;
        public String m_strDateReceived;
        public String m_strConversationID;
        public int m_iFlags;
        public IntPtr m_Originator;
        public int m_iRecipientCount;
        public IntPtr m_Recipients;
        public int m_iFileCount;
        public IntPtr m_Files;

        public MapiMessage()
        {
            m_Originator = (System.IntPtr)0;
            m_Recipients = (System.IntPtr)0;
            m_Files = (System.IntPtr)0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    class MapiFileDesc
    {
        public int m_iReserved;
        public int m_iFlags;
        public int m_iPosition;
        public String m_strPath;
        public String m_strName;
        public IntPtr m_Type;

        public MapiFileDesc()
        {
            m_Type = (System.IntPtr)0;
        }
    }

    #endregion
}
