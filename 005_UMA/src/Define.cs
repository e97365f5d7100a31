namespace UMA
{

    /// <summary>
    /// 定数定義クラス
    /// </summary>
    public class Define
    {
        /// <summary>
        /// 受信メールボックスを意味する定数
        /// </summary>
        public const byte MID_RCV = 0;

        /// <summary>
        /// 送信メールボックスを意味する定数
        /// </summary>
        public const byte MID_TRS = 1;

        /// <summary>
        /// 配信メールボックスを意味する定数
        /// </summary>
        public const byte MID_BCST = 2;

        /// <summary>
        /// 配達確認メールボックスを意味する定数
        /// </summary>
        public const byte MID_RCPT = 3;

        /// <summary>
        /// 音声再生ボタン（ファンクションキー） <br />
        /// 単独呼の場合は、再生（初回）もしくは再生再開 <br />
        /// 復帰呼の場合は、起動メッセージ再生（初回）・最初から再生（2回目以降）
        /// </summary>
        public const int KeyPlayPause = 0;

        /// <summary>
        /// 停止ボタン（ファンクションキー）
        /// </summary>
        public const int KeyStop = 1;

        /// <summary>
        /// 逆戻しボタン（ファンクションキー）
        /// </summary>
        public const int KeyRewind = 2;

        /// <summary>
        /// 早送りボタン（ファンクションキー）
        /// </summary>
        public const int KeyForward = 3;

        /// <summary>
        /// コールバックボタン（ファンクションキー）
        /// </summary>
        public const int KeyCallback = 4;

        /// <summary>
        /// メールボックス転送ボタン（ファンクションキー）
        /// </summary>
        public const int KeyTransferMailbox = 5;

        /// <summary>
        /// デバック情報セクション名
        /// </summary>
        public const string SectionHeaderDebug = "[Debug]";

        /// <summary>
        /// タイマ情報セクション名
        /// </summary>
        public const string SectionHeaderTimer = "[Timer]";

        /// <summary>
        /// メッセージダイアログ表示情報が格納されたファイルに割り当てた名称
        /// </summary>
        public const string MsgDlgParam = "PARAM";

        /// <summary>
        /// ログパスを意味する引数キー
        /// </summary>
        public const string ArgLogPath = "LOGPATH";

        /// <summary>
        /// ログ格納を有効化を意味する引数キー
        /// </summary>
        public const string ArgLogEnable = "LOGEN";

        /// <summary>
        /// ログ数を意味する引数キー
        /// </summary>
        public const string ArgLogNum = "LOGNUM";

        /// <summary>
        /// ログサイズを意味する引数キー
        /// </summary>
        public const string ArgLogSize = "LOGSIZE(KB)";

        /// <summary>
        /// コールタイマを意味する引数キー
        /// </summary>
        public const string ArgCallTimer = "CALLCONNECTION(S)";

        /// <summary>
        /// 保存パスを意味する引数キー
        /// </summary>
        public const string ArgSavePath = "SAVEPATH";

        /// <summary>
        /// ROLE反転を意味する引数キー
        /// </summary>
        public const string ArgReversal = "REVERSAL";

        /// <summary>
        /// 設定ファイル格納パス
        /// </summary>
        public const string FilePathSubFolder = @"\Lorvolin\Communication Assistant\UM Playback Control" + @"\";

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        public const string FileNameSetting = "UMClient.ini";

        /// <summary>
        /// データファイル名
        /// </summary>
        public const string FileNameData = "UMA.dat";

        /// <summary>
        /// UMAプロセス間共有ファイル名
        /// </summary>
        public const string FileNameIni = "UMA.ini";

        /// <summary>
        /// ログ格納先フォルダ規定値(内部値)
        /// </summary>
        public const string DefaultLogPath = @"Log\";

        /// <summary>
        /// ログサイズ規定値(内部値)
        /// </summary>
        public const int DefaultLogSize = 1024;

        /// <summary>
        /// ログ数規定値(内部値)
        /// </summary>
        public const int DefaultLogNum = 5;

        /// <summary>
        /// コールタイマ規定値(内部値)
        /// </summary>
        public const int DefaultCallTimer = 5;

        /// <summary>
        /// 配達確認メッセージ固定秒数
        /// </summary>
        public const string ReceiptLength = "00:00:000";

        /// <summary>
        /// メールボックス番号のパターン
        /// </summary>
        public const string MailboxPattern = ",?";

        /// <summary>
        /// メールボックス番号の桁数
        /// </summary>
        public const int MailboxLength = 8;

        /// <summary>
        /// 録音停止・再開ダイアログ履歴の保持件数
        /// </summary>
        public const int DialHistoryCount = 10;

        /// <summary>
        /// ウインドウメッセージID
        /// </summary>
        public const int WM_CLOSE = 0x0010;
        /// <summary>
        /// Win32 message that carries a COPYDATASTRUCT data block to a window, including one in
        /// another process.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Input first notification number.
        /// </summary>
        public const int WM_MOUSEFIRST = 0x0200;

        /// <summary>
        /// Input last notification number.
        /// </summary>
        public const int WM_MOUSELAST_5 = 0X020D;

        /// <summary>
        /// The WM_NCMOUSEMOVE message is posted to a window when the cursor 
        /// is moved within the nonclient area of the window.
        /// </summary>
        public const int WM_NCMOUSEMOVE = 0x00A0;

        /// <summary>
        /// The WM_NCXBUTTONDBLCLK message is posted when the user 
        /// double-clicks the first or second X button while the cursor is in 
        /// the nonclient area of a window.
        /// </summary>
        public const int WM_NCXBUTTONDBLCLK = 0x00AD;

        /// <summary>
        /// The WM_KEYFIRST message is posted to the window with the keyboard 
        /// focus when a nonsystem key is pressed.
        /// </summary>
        public const int WM_KEYFIRST = 0x0100;

        /// <summary>
        /// The WM_UNICHAR message is sent by a keyboard input method editor 
        /// (IME) to post a key event to the target window.
        /// </summary>
        public const int WM_UNICHAR = 0x0109;

        /// <summary>
        /// WinMsg Show
        /// </summary>
        public const string WinMsgShow = "UMA_Show";

        /// <summary>
        /// Windowsメッセージ Login(when login dialog is null, using this constant.)
        /// </summary>
        public const string WinMsgLogin = "UMA_Login";

        /// <summary>
        /// Windowsメッセージ
        /// </summary>
        public const string WinMsgFilename = "filename";

        /// <summary>
        /// Windowsメッセージ
        /// </summary>
        public const string WinMsgLanguage = "language";

        /// <summary>
        /// Windowsメッセージ区切り文字
        /// </summary>
        public const char WinMsgSeperator = ':';

        /// <summary>
        /// message.ini fileでの wavファイル名区切り文字
        /// </summary>
        public const char WavFileSeperator = '_';

        /// <summary>
        /// ProcessNameプロセス名
        /// </summary>
        public const string ProcessName = "UMA";

        /// <summary>
        /// 状態の定数
        /// </summary>
        public enum MessageStatus : int
        {
            /// <summary>
            /// 再生状態
            /// </summary>
            Running = 0,
            /// <summary>
            /// 停止状態(メッセージの未読をUMAで表現するとき利用)
            /// </summary>
            Stopped = 1,
            /// <summary>
            /// 一時停止状態
            /// </summary>
            Paused = 2,
            /// <summary>
            /// 使用不可状態
            /// </summary>
            Disabled = 3
        }
        /// <summary>
        /// メッセージ種別のに関する定数
        /// </summary>
        public enum MessageType : int
        {
            /// <summary>
            /// ボイスメッセージ
            /// </summary>
            VoiceMessage = 0,
            /// <summary>
            /// コメントメッセージ
            /// </summary>
            CommentMessage = 1,
            /// <summary>
            /// 不明な種別
            /// </summary>
            Unknown = 2
        }

        /// <summary>
        /// ダイアログ処理メソッドチェック用デリゲート
        /// </summary>
        /// <returns></returns>
        public delegate bool CheckCondition();

        /// <summary>
        /// プログレスダイアログ処理メソッドチェック用デリゲート
        /// </summary>
        /// <param name="argArrayListMsg"></param>
        /// <param name="argArrayListFileName"></param>
        /// <param name="argArrayListIsChild"></param>
        /// <returns></returns>
        public delegate bool CheckProgress(System.Collections.ArrayList argArrayListMsg,
            System.Collections.ArrayList argArrayListFileName,
            System.Collections.ArrayList argArrayListIsChild);

        /// <summary>
        /// 話者再生完了の通知を受けて呼び出す（メッセージを次へ送る処理を行う為に使用する）デリゲート
        /// </summary>
        public delegate void PlayEndNotification();

        /// <summary>
        /// 切断通知用デリゲート
        /// </summary>
        /// <param name="lparam"></param>
        public delegate void DisconnectNotification(int lparam);
    }
}
