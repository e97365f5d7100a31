using System;
using System.Collections;

namespace VMA
{
    /// <summary>
    /// Constants, settings keys and delegates shared across the client.
    /// </summary>
    public class CDefine
    {
        /// <summary>
        /// Mode values use the high nibble, 0x00 to 0x50 in steps of 0x10, with 0xF0 for
        /// MSGMODE_NRML.
        /// </summary>
        public const byte MSGMODE_2WAY = 0x00;
        public const byte MSGMODE_2WYT = 0x10;
        public const byte MSGMODE_TRNS = 0x20;
        public const byte MSGMODE_ITVW = 0x30;
        public const byte MSGMODE_BCST = 0x40;
        public const byte MSGMODE_RCPT = 0x50;
        public const byte MSGMODE_NRML = 0xF0;


        public const byte MID_RCV = 0;
        public const byte MID_TRS = 1;
        public const byte MID_BCST = 2;
        public const byte MID_RCPT = 3;

        public const int STATUS_READ = 5;
        public const int STATUS_UNREAD = 6;
        public const int STATUS_READ_TRANS = 7;
        public const int STATUS_UNREAD_TRANS = 8;
        public const int STATUS_READ_TRANS_COMMENT = 9;
        public const int STATUS_UNREAD_TRANS_COMMENT = 10;

        /// <summary>
        /// Zero-based column indexes; changing one changes which column it addresses.
        /// </summary>
        public const int COL_TYPE = 0;
        public const int COL_STATUS = 1;
        public const int COL_CALLERNAME = 2;
        public const int COL_CALLERID = 3;
        public const int COL_RECVDATE = 4;
        public const int COL_LENGTH = 5;
        public const int COL_RETDATE = 6;
        public const int COL_MODE = 7;

        public const int TREE_PADDING = 15;
        public const int COMM_PADDING = 20;

        /*Play status*/
        public const int PLAYPAUSE = 0;
        public const int STOP = 1;
        public const int REWIND = 2;
        public const int FORWARD = 3;
        public const int SPEEDUP = 4;
        public const int SPEEDDOWN = 5;
        public enum loginMode
        {
            Manual = 0,//Manual login
            Automatic = 1// Automatic login.
        }
        public enum msgStatus
        {
            RUNNING = 0,
            STOPPED = 1,
            PAUSED = 2,
            DISABLED = 3
        }
        public delegate void DisconnectNotification(int lparam);
        public delegate void PlayEndNotification();
        /// <summary>
        /// Polled by CWaitDlg on a UI-thread timer, so it should return quickly.
        /// </summary>
        public delegate bool CheckCondition();
        public delegate bool CheckProgress(ArrayList argAlMsg,ArrayList argAlFileName,ArrayList argAlIsChild);


        public const string STRINITIAL = "[Initial]";
        public const string STRSAVEMSG = "[SaveFile]";
        public const string STRDEBUG = "[Debug]";
        public const string STRTIMER = "[Timer]";
        
        // Param
        public const string PARAM = "PARAM";

        public const string argAutoLogin = "AUTO";
        public const string argIP = "IP";
        public const string argMBX = "MBX";
        public const string argLogoutTimer = "TIMER";
        public const string argDataPasswd = "PASS";

        // Basic setting of trace file
        public const string argLogPath = "LOGPATH";
        public const string argLogEn = "LOGEN";
        public const string argLogNum = "LOGNUM";
        /// <summary>
        /// The unit sits in the key name: log size in KB, call timer in seconds.
        /// </summary>
        public const string argLogSize = "LOGSIZE(KB)";
        public const string argCallTimer = "CALLCONNECTION(S)";
        public const string argSavePath = "SAVEPATH";
        public const string argReversal = "REVERSAL";

        //File name
        public const string fileSubFolder="\\Lorvolin\\VM Assistant\\";
        public const string fileSetting = "VMClient.ini";
        public const string fileData = "VMA.dat";
        public const string fileINI = "VMA.ini";
        /// <summary>
        /// Stored in place of an empty password so the saved field is never empty.
        /// </summary>
        public const string NULL = "NULL";

        // Constant for trace file
        public const String DefaultLogPath = "Log\\";
        /// <summary>
        /// Defaults match the units in the keys: 1024 KB per log, 5 logs, 30 s call timer.
        /// </summary>
        public const int DefaultLogSize = 1024;
        public const int DefaultLogNum = 5;
        public const int DefaultCallTimer = 30;
    }
}
