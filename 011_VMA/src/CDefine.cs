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

        /// <summary>
        /// Operation codes of the personal custom service keys (PCUSSRV.byKeyOpe), one for each
        /// entry of the operation combo box (cmbOpKey*), in its order; the values are COption's
        /// NONE_OPE, XFER_MBX, XFER_EXT, XFER_VMS, XFER_AAS, CSTM_LNK, XFER_OPE, XFER_OUT,
        /// PAGE_PTY and REPT_GTG.
        /// </summary>
        public const byte KEY_OPERATION_NOSET = 0;
        public const byte KEY_OPERATION_MBOXTRANSFER = 1;
        public const byte KEY_OPERATION_EXTTRANSFER = 2;
        public const byte KEY_OPERATION_REPEAT = 7;
        public const byte KEY_OPERATION_MBOXRECORD = 8;
        public const byte KEY_OPERATION_AA_GOTOMENU = 6;
        public const byte KEY_OPERATION_OA_OPERATETRANSFER = 3;
        public const byte KEY_OPERATION_DENIES_HOLD = 14;
        public const byte KEY_OPERATION_SEND = 18;
        public const byte KEY_OPERATION_MAIL_PLAY = 17;

        /// <summary>
        /// Index of each operation in the operation combo box, which decides the argument it takes.
        /// </summary>
        public enum dtmf_arg
        {
            unset = 0,
            mbx = 1,
            ext = 2,
            rpt = 3,
            mbx_rec = 4,
            aa = 5,
            mbx_operate = 6,
            busyhold_denial = 7,
            mail_play = 9
        }

        /// <summary>
        /// Error locations (API_errSetInfo.memLoc) of the notification device fields, the same
        /// numbers as COption's PHN_NUM, RTRY_CNT, BUSY_DLY and NOANS_DLY; as dial codes (bytes of
        /// MPNI.byPhnNum) they stand for T , ; and X.
        /// </summary>
        public const int PHN_NUM = 12;
        public const int RTRY_CNT = 13;
        public const int BUSY_DLY = 14;
        public const int NOANS_DLY = 15;

        /// <summary>
        /// Module that found an error (API_errSetInfo.module).
        /// </summary>
        public enum Module
        {
            VMA = 1
        }
    }

    /// <summary>
    /// Operation codes as LoadKeyAssignment reads them, by the combo box entry they select (the
    /// same values as CDefine.KEY_OPERATION_*).
    /// </summary>
    public enum EnmKeyOp : byte
    {
        NoOption = 0,
        CallExtension = 1,
        TransferToHuntingGroup = 2,
        GoToMailboxMenu = 7,
        DisconnectLine = 8,
        OperatorDirectory = 6,
        RepeatMessage = 3,
        CustomService = 14,
        CallHCI = 18,
        AnswerForHunting = 17
    }

    /// <summary>
    /// Operation combo box entry that takes no argument besides those of CDefine.dtmf_arg.
    /// </summary>
    public enum OpKeyType
    {
        Associated = 8
    }

    /// <summary>
    /// Error locations (API_errSetInfo.memLoc) of a refused mailbox setting, the numbers of
    /// COption's CSTM_NOANS, CSTM_BSY, NTF_TIMER, PHN_NUM, RTRY_CNT, BUSY_DLY, NOANS_DLY,
    /// AFWD_MBX, AFWD_DLY, USER_NAME, EMAIL_ADR, KEY_ARG and PCS_OUT; mainLoc then gives the
    /// device, timer, key or outside number.
    /// </summary>
    public enum MEML_DEF : short
    {
        MEML_SVC_NOA_NO = 3,
        MEML_SVC_NOB_NO = 5,
        MEML_NTF_TIME = 8,
        MEML_UM_NO = 12,
        MEML_UM_CNT = 13,
        MEML_UM_BSY_DLY = 14,
        MEML_UM_NOA_DLY = 15,
        MEML_AF_MBXNO = 45,
        MEML_AF_DLY = 46,
        MEML_EMAIL_UN = 49,
        MEML_EMAIL_ADD = 50,
        MEML_CUST_KEY = 56,
        MEML_CUST_OUTNO = 57
    }

    /// <summary>
    /// Error locations of the notification device fields (MEML_DEF.MEML_UM_*).
    /// </summary>
    public enum EnmMemLoc : short
    {
        MPNI1A = 12,
        MPNI1B = 13,
        MPNI2A = 14,
        MPNI2B = 15
    }

    /// <summary>
    /// Bit numbers of MWNS.ntflg: bit 0 is notification on, bit 2 the no-answer retry.
    /// </summary>
    public enum EnmNtFlg
    {
        notifyOwner = 1,
        advancedNotification = 3,
        ntfSpsnCtl = 4,
        ntfBRstCtl = 5,
        ntfDevCtl = 6,
        ntfWNSCtl = 7
    }

    /// <summary>
    /// Index in MBTI.byIhTrsCstmNo: no answer, busy.
    /// </summary>
    public enum EnmIhTrsCstmNo
    {
        emihcTranNat = 0,
        emihcTranBusy = 1
    }

    /// <summary>
    /// Custom service number that means none.
    /// </summary>
    public enum EnmIhCstm : byte
    {
        emihcNone = 255
    }

    /// <summary>
    /// ATFW.byAFwdFlg.
    /// </summary>
    public enum EnmAFwdFlg : byte
    {
        Inactive = 0,
        Active = 1
    }

    /// <summary>
    /// ATFW.byAFwdMdFlg.
    /// </summary>
    public enum EnmAFwdMdFlg : byte
    {
        moveMode = 0,
        copyMode = 1
    }

    /// <summary>
    /// Parameters of VMAPI_SetAPIParam.
    /// </summary>
    public class Cst
    {
        public enum VMAPI_PARAM
        {
            CANCEL_FLAG = 0
        }
    }
}
