/*
 * Wraps the call-control requests of KXCstaAPILibrary, one method per request. Each method ties
 * its request to an ID from CRequestIdController, writes a request log line through
 * CClientEngineLogFileController, and turns the library's ErrorCode into a bool. The same ID value
 * goes to the registry, the library call and the log line, so it is the one link between them. A
 * false return always means the result was not ErrorCode.CSTA_OK and the ID was passed to
 * RemoveFunctionID. A true return leaves the ID registered. Most methods keep the ID and result in
 * locals. The five overloads at the end store them in the two instance fields, and two of those
 * also hand the ID back to the caller.
 */
using KXCstaAPI;
using ClientEngine.DataStructure;
using ClientEngine.Controller;

namespace ClientEngine.APIRequest2
{
    /// <summary>
    /// Each public method here follows the same fixed order. First it registers a request ID. Then
    /// it calls the KXCstaAPILibrary function, passing that ID. Then it logs the call with the
    /// library's result. Last, it returns whether the result was ErrorCode.CSTA_OK. The ID must be
    /// registered before the library call because the call takes it as an argument. Logging comes
    /// after the call so the log line can hold the result.
    /// </summary>
    class CClientEngCallControl
    {
        /// <summary>
        /// Holds the request ID of the most recent call to one of the five field-based overloads at
        /// the end of the class. Each such call overwrites it. It keeps its value after the method
        /// returns, even when that ID has already been removed on failure.
        /// </summary>
        private int m_FuncID;
        /// <summary>
        /// Holds the library result of the most recent field-based overload call and keeps it after
        /// return. The local-variable methods above never read or write it, so it reflects only
        /// those five overloads.
        /// </summary>
        private ErrorCode m_ERR;

        /// <summary>
        /// ACD機能の応答要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">内線番号</param>
        /// <param name="callID">コールリファレンスシーケンス番号</param>
        /// <returns>成否を返却</returns>
        public bool AnswerCall(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // AnswerCall is the simplest form of the pattern. The ID is registered with only the
            // function kind, and both arguments go to the library and to the log in the same
            // order.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.AnswerCall);

            // API実行
            apiResult = KXCstaAPILibrary.AnswerCall(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("AnswerCall", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The removal comes after the log line, so the log still records this ID even
                // though it is no longer registered when false reaches the caller.
                return false;
            }
        }

        /// <summary>
        /// ACD機能の切断要求メソッドを呼び出す。
        /// </summary>
        /// <param name="clrCallNumber">解放対象機器の内線番号（切断対象の内線番号）</param>
        /// <param name="clrDeviceID">解放対象機器のデバイスID（切断対象デバイスID）</param>
        /// <param name="callID">切断対象のコールリファレンスシーケンス番号</param>
        /// <returns>成否を返却</returns>
        public bool ClearConnection(string clrCallNumber, int clrDeviceID, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // clrDeviceID is an int. Every logged value after the result is passed as a string, so
            // it is logged as decimal text through ToString.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ClearConnection);

            // API実行
            apiResult = KXCstaAPILibrary.ClearConnection(clrCallNumber, clrDeviceID, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("ClearConnection", requestID.ToString(), apiResult.ToString(), clrCallNumber, clrDeviceID.ToString(), callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // This overload gives the caller no way to learn the request ID. The overload with
                // an out parameter further down sends the same request and also returns the ID.
                return false;
            }
        }

        /// <summary>
        /// ACD機能のダイヤルキー文字列送信要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">内線番号</param>
        /// <param name="callID">コールリファレンスシーケンス番号</param>
        /// <param name="dialNumber">送信ダイヤル文字列(16バイト以内)</param>
        /// <returns>成否を返却</returns>
        public bool DialDigits(string orgCallNumber, string callID, string dialNumber)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // Unlike most methods here, DialDigits registers its ID together with callID. The
            // plain HoldCall does not do this, but its out-parameter overload at the end does.
            ErrorCode apiResult;       // API実行結果


            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DialDigit, callID);

            // API実行
            apiResult = KXCstaAPILibrary.DialDigits(orgCallNumber, callID, dialNumber, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("DialDigits", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID, dialNumber);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // On failure the ID is removed by ID alone. RemoveFunctionID is not given the
                // callID that was used at registration.
                return false;
            }

        }

        /// <summary>
        /// ACD機能の新規発呼要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">通話発信元の内線番号</param>
        /// <param name="calledNumber">通話発信先の内線番号</param>
        /// <param name="followMeNumber">通話発信先の転送内線番号（FollowMe発信で使用する番号）</param>
        /// <param name="reserve">予約</param>
        /// <returns>成否を返却</returns>
        public bool MakeCall(string orgCallNumber, string calledNumber, string followMeNumber, string reserve)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // followMeNumber and reserve are passed to the library but are not in the log line,
            // which records only the calling and called numbers besides the ID and result.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.MakeCall);

            // API実行
            apiResult = KXCstaAPILibrary.MakeCall(orgCallNumber, calledNumber, followMeNumber, reserve, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("MakeCall", requestID.ToString(), apiResult.ToString(), orgCallNumber, calledNumber);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The request-type overloads of MakeCall further down take the same failure path
                // but keep the ID in m_FuncID instead of a local.
                return false;
            }
        }
        /// <summary>
        /// ACD機能を呼出保留要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">連続保留を行うデバイスの電話番号</param>
        /// <param name="callID">連続保留を行う回線のコールリファレンスシーケンス番号</param>
        /// <returns></returns>
        public bool CallWating(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // The method name and its log label are spelled CallWating, while the function-list
            // entry and the library function are CallWaiting. A log search for this request has to
            // use the label exactly as written in the log call.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallWaiting);

            // API実行
            apiResult = KXCstaAPILibrary.CallWaiting(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("CallWating", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The caller sees only the bool. The specific ErrorCode for a failed request
                // appears only in the log line written just above.
                return false;
            }
        }

        /// <summary>
        /// ACD機能のDNDオーバーライド要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">DNDオーバーライドを行う対象機器の電話番号</param>
        /// <param name="callID">DNDオーバーライドを行う対象回線のコールリファレンスシーケンス番号</param>
        /// <returns></returns>
        public bool DNDOverride(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // This follows the same pattern as AnswerCall: a device number and call ID go in, and
            // the ID is registered by function kind only.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DNDOverride);

            // API実行
            apiResult = KXCstaAPILibrary.DNDOverride(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("DNDOverride", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // After a failure nothing of this request stays registered, so the caller may
                // simply issue a new request, which gets a new ID.
                return false;
            }
        }
        /// <summary>
        /// ACD機能のコールバック要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">CallBackを行うデバイスの電話番号</param>
        /// <param name="callID">CallBackを行う回線のコールリファレンスシーケンス番号</param>
        /// <returns></returns>
        public bool CallBack(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // CallBack and CallBackInvoke further down are separate requests. Each has its own
            // function-list entry, and only CallBackInvoke sends a timer value.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallBack);

            // API実行
            apiResult = KXCstaAPILibrary.CallBack(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("CallBack", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The true path returns without touching the registry, so the ID registered for
                // this callback request stays in CRequestIdController.
                return false;
            }
        }

        /// <summary>
        /// ACD機能のメッセージ残要求メソッドを呼び出す。
        /// </summary>
        /// <param name="orgCallNumber">メッセージ残を行うデバイスの電話番号</param>
        /// <param name="callID">メッセージ残を行う回線のコールリファレンスシーケンス番号</param>
        /// <returns></returns>
        public bool LeaveMessageWaiting(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // LeaveMessageWaiting names its target by device number and call ID.
            // DeleteMessageWaiting further down takes two numbers and no call ID.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.LeaveMessageWaiting);

            // API実行
            apiResult = KXCstaAPILibrary.LeaveMessageWaiting(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("LeaveMessageWaiting", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // As in every method here, the ID returned by RegisterFunctionID is the same value
                // passed to RemoveFunctionID, with nothing changing it in between.
                return false;
            }
        }

        /// <summary>
        /// コールピックアップ要求メソッドを呼び出す。
        /// </summary>
        /// <param name="pickedUpCallNo">発呼側（ﾋﾟｯｸｱｯﾌﾟ）対象機器の電話番号</param>
        /// <param name="callID">発呼側（ﾋﾟｯｸｱｯﾌﾟ）対象回線のｺｰﾙﾘﾌｧﾚﾝｽｼｰｹﾝｽ番号</param>
        /// <param name="requestingCallNo">着呼側（ﾋﾟｯｸｱｯﾌﾟされる）機器の電話番号</param>
        /// <returns>成否</returns>
        public bool CallPickup(string pickedUpCallNo, string callID, string requestingCallNo)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // The three arguments reach the library and the log in the same order, so a log line
            // reads: picked-up number, call ID, requesting number.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallPickup);

            // API実行
            apiResult = KXCstaAPILibrary.CallPickup(pickedUpCallNo, callID, requestingCallNo, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("CallPickup", requestID.ToString(), apiResult.ToString(), pickedUpCallNo, callID, requestingCallNo);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // A pickup that fails in the library leaves only the log line as a record of the
                // ID it used.
                return false;
            }
        }
        /// <summary>
        /// ACD機能の発着信情報取得要求メソッドを呼び出す。
        /// </summary>
        /// <param name="devCallNumber">通話情報取得を行う対象機器の電話番号</param>
        /// <param name="asscID">運用管理機能で割当てられている識別子</param>
        /// <returns>成否を返却</returns>
        public bool GetCallInfo(string devCallNumber, int asscID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // GetCallInfo is the only method in this class that does not pass the request ID as
            // the last library argument. The ID goes between the device number and asscID. asscID
            // is passed to the library but is not logged.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCallInfo);

            // API実行
            apiResult = KXCstaAPILibrary.GetCallInfo(devCallNumber, requestID, asscID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("GetCallInfo", requestID.ToString(), apiResult.ToString(), devCallNumber);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The log holds only devCallNumber besides the ID and result, so two requests that
                // differ only in asscID produce log lines with the same fields apart from the ID.
                return false;
            }
        }
        /// <summary>
        /// ACD機能の転送準備要求メソッドを呼び出す。
        /// </summary>
        /// <param name="existingCallNo">転送中の回線に関する外線ﾃﾞﾊﾞｲｽの電話番号（依頼機器の内線番号）</param>
        /// <param name="callID">転送対象の回線側のコールリファレンスシーケンス番号</param>
        /// <param name="devCallNumber">転送先の機器の電話番号（転送先機器の内線番号）</param>
        /// <returns>成否を返却</returns>
        public bool PrepareTransfer(string existingCallNo, string callID, string devCallNumber)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // PrepareTransfer and TransferCall are separate requests, each registered under its
            // own function kind with its own ID. Nothing in this class links the two IDs.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.PrepareTransfer);

            // API実行
            apiResult = KXCstaAPILibrary.PrepareTransfer(existingCallNo, callID, devCallNumber, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("PrepareTransfer", requestID.ToString(), apiResult.ToString(), existingCallNo, callID, devCallNumber);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // A failed preparation removes only this request's ID. Nothing in this method
                // touches any other registered request.
                return false;
            }
        }
        /// <summary>
        /// ACD機能の会議合流要求メソッドを呼び出す。
        /// </summary>
        /// <param name="heldCallNo">保留回線の電話番号</param>
        /// <param name="heldCallID">保留回線のｺｰﾙﾘﾌｧﾚﾝｽｼｰｹﾝｽ番号</param>
        /// <param name="activeCallNo">通話回線の電話番号</param>
        /// <param name="activeCallID">通話回線のｺｰﾙﾘﾌｧﾚﾝｽｼｰｹﾝｽ番号</param>
        /// <returns>成否を返却</returns>
        public bool ConferenceCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // ConferenceCall, TransferCall and SplitCall take the same four arguments in the same
            // order: held number, held call ID, active number, active call ID. They differ only in
            // the function kind registered and the library function called.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ConferenceCall);

            // API実行
            apiResult = KXCstaAPILibrary.ConferenceCall(heldCallNo, heldCallID, activeCallNo, activeCallID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("ConferenceCall", requestID.ToString(), apiResult.ToString(), heldCallNo, heldCallID, activeCallNo, activeCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The log records all four arguments in call order, so a failed conference can be
                // matched to the exact held and active pairs passed.
                return false;
            }
        }
        /// <summary>
        /// ACD機能の呼転換結合転送要求メソッドを呼び出す。
        /// </summary>
        /// <param name="heldCallNo">保留回線の電話番号</param>
        /// <param name="heldCallID">保留回線のｺｰﾙﾘﾌｧﾚﾝｽｼｰｹﾝｽ番号</param>
        /// <param name="activeCallNo">通話回線の電話番号</param>
        /// <param name="activeCallID">通話回線のｺｰﾙﾘﾌｧﾚﾝｽｼｰｹﾝｽ番号</param>
        /// <returns>成否を返却</returns>
        public bool TransferCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // All four arguments are strings, so swapping the held and active pairs would still
            // compile. The library receives them exactly in the order shown.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TransferCall);

            // API実行
            apiResult = KXCstaAPILibrary.TransferCall(heldCallNo, heldCallID, activeCallNo, activeCallID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("TransferCall", requestID.ToString(), apiResult.ToString(), heldCallNo, heldCallID, activeCallNo, activeCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The registered ID is left in place on success, just as for ConferenceCall.
                return false;
            }
        }

        /// <summary>
        /// This HoldCall registers by function kind only. The out-parameter overload at the end of
        /// the class also passes callID to RegisterFunctionID and returns the ID.
        /// </summary>
        public bool HoldCall(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.HoldCall);

            // API実行
            apiResult = KXCstaAPILibrary.HoldCall(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("HoldCall", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // Because this overload keeps the ID in a local, the instance field m_FuncID is
                // left unchanged by it.
                return false;
            }
        }

        /// <summary>
        /// PrepareConference takes the same arguments as PrepareTransfer: existing number, call ID,
        /// then the consulted device number. All three are logged in that order.
        /// </summary>
        public bool PrepareConference(string existingCallNo, string callID, string consultedDevCallNo)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.PrepareConference);

            // API実行
            apiResult = KXCstaAPILibrary.PrepareConference(existingCallNo, callID, consultedDevCallNo, requestID);


            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("PrepareConference", requestID.ToString(), apiResult.ToString(), existingCallNo, callID, consultedDevCallNo);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // Failure handling matches PrepareTransfer: the ID is logged first and then
                // removed.
                return false;
            }
        }

        /// <summary>
        /// SplitCall uses the same held/active argument layout as ConferenceCall and TransferCall.
        /// The library receives the pairs in the order given here.
        /// </summary>
        public bool SplitCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.SplitCall);

            // API実行
            apiResult = KXCstaAPILibrary.SplitCall(heldCallNo, heldCallID, activeCallNo, activeCallID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("SplitCall", requestID.ToString(), apiResult.ToString(), heldCallNo, heldCallID, activeCallNo, activeCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // Only the function kind SplitCall distinguishes this request's registration from
                // a conference or transfer request on the same calls.
                return false;
            }
        }
        /// <summary>
        /// RetrieveCall passes its number and call ID unchanged to the library and the log, and
        /// registers by function kind only.
        /// </summary>
        public bool RetrieveCall(string retrieveCallNo, string retrieveCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.RetrieveCall);

            // API実行
            apiResult = KXCstaAPILibrary.RetrieveCall(retrieveCallNo, retrieveCallID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("RetrieveCall", requestID.ToString(), apiResult.ToString(), retrieveCallNo, retrieveCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // On success the ID stays registered. This method takes no further action on it.
                return false;
            }
        }
        /// <summary>
        /// パーク解除
        /// </summary>
        /// <param name="pickedUpDevNo">パーク解除対象機器番号</param>
        /// <param name="pickedUpCallID">パーク解除対象のコールリファレンスシーケンス番号</param>
        /// <param name="requestingCallNo">パーク解除通知を受信する機器の電話番号</param>
        /// <returns>成否</returns>
        public bool ParkRetrieve(int pickedUpDevNo, string pickedUpCallID, string requestingCallNo)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // pickedUpDevNo is an int, so it reaches the library as a number and is written to the
            // log only as ToString text.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ParkRetrieve);

            // API実行
            apiResult = KXCstaAPILibrary.ParkRetrieve(pickedUpDevNo, pickedUpCallID, requestingCallNo, requestID);

            // 回線制御要求（パーク解除通知）ログ出力
            CClientEngineLogFileController.APIRequestLog("ParkRetrieve", requestID.ToString(), apiResult.ToString(), pickedUpDevNo.ToString(), pickedUpCallID, requestingCallNo);

            // This check keeps the same rule as the other methods. Only ErrorCode.CSTA_OK returns true,
            // and every other result releases the request ID first.
            if (apiResult == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                // 要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The removed ID is not returned, so a caller of ParkRetrieve has no handle on the
                // failed request other than the log line.
                return false;
            }

        }
        /// <summary>
        /// DoorOpen takes the same number and call ID pair as the two-argument call requests above.
        /// </summary>
        public bool DoorOpen(string orgCallNumber, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // This is a plain pass-through request. On any result other than ErrorCode.CSTA_OK the
            // request ID is released.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DoorOpen);

            // API実行
            apiResult = KXCstaAPILibrary.DoorOpen(orgCallNumber, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("DoorOpen", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // Unlike CallBackInvoke, nothing here depends on the PBX type, so the same library
                // call is made for every PBX.
                return false;
            }
        }
        /// <summary>
        /// tolLevel is passed to the library as an int and logged as decimal text; for example, a
        /// level of 3 appears in the log as "3".
        /// </summary>
        public bool TollChange(string orgCallNumber, string callID, int tolLevel)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TollChange);

            // API実行
            apiResult = KXCstaAPILibrary.TollChange(orgCallNumber, callID, tolLevel, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("TollChange", requestID.ToString(), apiResult.ToString(), orgCallNumber, callID, tolLevel.ToString());

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // A failed TollChange leaves no registered ID behind, so the only trace of the
                // level that was tried is the log line.
                return false;
            }

        }
        /// <summary>
        /// DeleteMessageWaiting names its target by a second number instead of a call ID. Both
        /// numbers are logged in argument order.
        /// </summary>
        public bool DeleteMessageWaiting(string orgCallNumber, string targetCallNumber)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DeleteMessageWaiting);

            // API実行
            apiResult = KXCstaAPILibrary.DeleteMessageWaiting(orgCallNumber, targetCallNumber, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("DeleteMessageWaiting", requestID.ToString(), apiResult.ToString(), orgCallNumber, targetCallNumber);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The ID registered under DeleteMessageWaiting is kept on success and removed on
                // failure, as for LeaveMessageWaiting.
                return false;
            }
        }
        /// <summary>
        /// The bool flag is the third argument in both the library call and the log. In the log,
        /// bool.ToString writes it as "True" or "False".
        /// </summary>
        public bool RedirectCall(string divertedCallNo, string destinationNumber, bool flg, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.RedirectCall);

            // API実行
            apiResult = KXCstaAPILibrary.RedirectCall(divertedCallNo, destinationNumber, flg, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("RedirectCall", requestID.ToString(), apiResult.ToString(), divertedCallNo, destinationNumber, flg.ToString(), callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The flag has no effect on the result handling here. Only the ErrorCode decides
                // between true and false.
                return false;
            }
        }
        /// <summary>
        /// ListenIn, BusyOverride and TakeOver share one signature: requesting number, flag, target
        /// number, then a call ID named failedCallID. Each passes them unchanged to its own library
        /// function.
        /// </summary>
        public bool ListenIn(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ListenIn);

            // API実行
            apiResult = KXCstaAPILibrary.ListenIn(orgCallNumber, flg, targetCallNumber, failedCallID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("ListenIn", requestID.ToString(), apiResult.ToString(), orgCallNumber, flg.ToString(), targetCallNumber, failedCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The flag is logged as text in the same position for all three of these requests,
                // so their log lines line up field for field.
                return false;
            }
        }
        /// <summary>
        /// BusyOverride has the same argument layout as ListenIn. Only the function kind and the
        /// library function differ, so passing one request's values to the other would still
        /// compile.
        /// </summary>
        public bool BusyOverride(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.BusyOverride);

            // API実行
            apiResult = KXCstaAPILibrary.BusyOverride(orgCallNumber, flg, targetCallNumber, failedCallID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("BusyOverride", requestID.ToString(), apiResult.ToString(), orgCallNumber, flg.ToString(), targetCallNumber, failedCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The failure path is the same as in ListenIn: the ID is removed only after the
                // log line that shows it.
                return false;
            }
        }
        /// <summary>
        /// TakeOver is the third request with the ListenIn layout. Its flag and failedCallID are
        /// logged in the same positions.
        /// </summary>
        public bool TakeOver(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TakeOver);

            // API実行
            apiResult = KXCstaAPILibrary.TakeOver(orgCallNumber, flg, targetCallNumber, failedCallID, requestID);


            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("TakeOver", requestID.ToString(), apiResult.ToString(), orgCallNumber, flg.ToString(), targetCallNumber, failedCallID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // After this return the instance fields are unchanged, because this overload uses
                // locals only.
                return false;
            }
        }

        /// <summary>
        /// 再コール発生
        /// </summary>
        /// <param name="reqDev">要求元デバイスの内線番号</param>
        /// <param name="trDev">対象デバイスの内線番号</param>
        /// <param name="cbid">コールバック識別子</param>
        /// <returns>成否を返却</returns>
        public bool CallBackInvoke(string reqDev, string trDev, int cbid)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果
            // This value is chosen by the switch below from the PBX type and is passed to the
            // library after requestID. It is not written to the log.
            int CBITimer;              // CBI設定タイマ時間用変数

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallBackInvoke);

            #region 時間計測に設定する値設定
            //PBX種別ごとに時間計測タイマ時間を変更
            switch (CDataStrucPBXEvent.SegmentInformation.PBX_Type)
            {
                // Four PBX types share the value 8. Any other PBXType value, including one added
                // later, falls to the default value of 4 unless it is listed here. For example,
                // PBX_Type NSV6000 gives CBITimer 8, and an unlisted type gives 4.
                case CDataStrucMain.PBXType.NSV1000MN2:
                case CDataStrucMain.PBXType.NSV1000MN:
                case CDataStrucMain.PBXType.NSV1000MA:
                case CDataStrucMain.PBXType.NSV6000:
                    CBITimer = 8;
                    break;
                default:
                    CBITimer = 4;
                    break;
            }

            #endregion

            // API実行
            apiResult = KXCstaAPILibrary.CallBackInvoke(reqDev, trDev, cbid, requestID, CBITimer);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("CallBackInvoke", requestID.ToString(), apiResult.ToString(), reqDev, trDev, cbid.ToString());

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // The log line does not include the timer, so whether 8 or 4 was sent can only be
                // worked out from PBX_Type at the time of the call.
                return false;
            }
        }

        /// <summary>
        /// ACD機能のダイヤルキー文字列送信要求メソッドを呼び出す。
        /// </summary>
        /// <param name="connectionCallNo">ダイヤルキー文字列転送対象の内線番号</param>
        /// <param name="connectionDevNo">ダイヤルキー文字列転送対象のデバイスID</param>
        /// <param name="callID">ダイヤルキー文字列転送対象のコールリファレンスシーケンス番号</param>
        /// <param name="sendCharacter">送信ダイヤル文字列(1バイト)</param>
        /// <returns>成否を返却</returns>
        public bool SendDTMF(string connectionCallNo, int connectionDevNo, string callID, string sendCharacter)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // This SendDTMF registers by function kind only. The overload at the end also passes a
            // request type to the registration but sends the same library request.
            ErrorCode apiResult;       // API実行結果


            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.SendDTMF);

            // API実行
            apiResult = KXCstaAPILibrary.SendDTMF(connectionCallNo, connectionDevNo, callID, sendCharacter, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("SendDTMF", requestID.ToString(), apiResult.ToString(), connectionCallNo, connectionDevNo.ToString(), callID, sendCharacter);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // As with DialDigits, the sent characters appear in the log after the call ID,
                // whatever the result.
                return false;
            }
        }

        /// <summary>
        /// フラッシュフック送信要求メソッドを呼び出す。
        /// </summary>
        /// <param name="connectionCallNo">フラッシュフック送信対象の内線番号</param>
        /// <param name="callID">フラッシュフック送信対象のコールリファレンスシーケンス番号</param>
        /// <returns>成否を返却</returns>
        public bool SendFlash(string connectionCallNo, string callID)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // SendFlash takes only a number and a call ID. Unlike SendDTMF, it carries no device
            // ID.
            ErrorCode apiResult;       // API実行結果


            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.SendFlash);

            // API実行
            apiResult = KXCstaAPILibrary.SendFlash(connectionCallNo, callID, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("SendFlash", requestID.ToString(), apiResult.ToString(), connectionCallNo, callID);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // On success the ID stays registered, as in SendDTMF.
                return false;
            }
        }
		
        /// <summary>
        /// TransferToVM takes PrepareConference's three arguments plus a mailbox number. All four
        /// strings go to the library and the log in the same order.
        /// </summary>
        public bool TransferToVM(string existingCallNo, string callID, string consultedDevCallNo, string MailBoxNo)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TransferToVM);

            // API実行
            apiResult = KXCstaAPILibrary.TransferToVM(existingCallNo, callID, consultedDevCallNo, MailBoxNo, requestID);


            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("TransferToVM", requestID.ToString(), apiResult.ToString(), existingCallNo, callID, consultedDevCallNo, MailBoxNo);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // MailBoxNo is written to the log whether or not the request succeeded.
                return false;
            }
        }

        /// <summary>
        /// 通話録音メソッドを呼び出す。
        /// </summary>
        /// <param name="connectionCallNo">通話録音の内線番号</param>
        /// <param name="callID">通話録音のコールリファレンスシーケンス番号</param>
        /// <param name="vmGroupExtNo">通話録音を行うボイスメールグループ内線番号</param>
        /// <returns>成否を返却</returns>
        public bool TwoWayRec(string connectionCallNo, string callID, string vmGroupExtNo)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // vmGroupExtNo is passed and logged after the call ID, in the same order as the
            // library arguments.
            ErrorCode apiResult;       // API実行結果


            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TwoWayRec);

            // API実行
            apiResult = KXCstaAPILibrary.TwoWayRec(connectionCallNo, callID, vmGroupExtNo, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("TwoWayRec", requestID.ToString(), apiResult.ToString(), connectionCallNo, callID, vmGroupExtNo);

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // A failed recording request removes its ID just like the other requests. Nothing
                // in this class retries it.
                return false;
            }
        }

        /// <summary>
        /// ACD機能のパーク要求メソッドを呼び出す。
        /// </summary>
        /// <param name="parkingCallNo">パークを行う機器の電話番号</param>
        /// <param name="parkingCallID">保留状態にする回線のコールリファレンスシーケンス番号</param>
        /// <param name="parkToDeviceNo">パーク先装置の内線番号</param>
        /// <returns>成否を返却</returns>
        public bool ParkCall(string parkingCallNo, string parkingCallID, int parkToDeviceNo)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // parkToDeviceNo is an int and appears in the log as decimal text, in the same
            // position it has in the library call.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ParkCall);

            // API実行
            apiResult = KXCstaAPILibrary.ParkCall(parkingCallNo, parkingCallID, parkToDeviceNo, requestID);

            // 回線制御要求（パーク通知）ログ出力
            CClientEngineLogFileController.APIRequestLog("ParkCall", requestID.ToString(), apiResult.ToString(), parkingCallNo, parkingCallID, parkToDeviceNo.ToString());

            // Only ErrorCode.CSTA_OK returns true. Any other result removes the request ID before false
            // is returned.
            if (apiResult == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                // 要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                return false;
            }
        }

        /// <summary>
        /// ボタン押下要求メソッドを呼び出す。
        /// </summary>
        /// <param name="buttonPressExtNo">ボタン押下を行う内線番号</param>
        /// <param name="button">押下するボタン番号</param>
        /// <returns>成否を返却</returns>
        public bool ButtonPress(string buttonPressExtNo, int button)
        {
            // ローカル変数宣言
            int requestID;              // 要求識別ID
            // ButtonPress has no call ID. It names only an extension and a button number, and the
            // button number is logged through ToString.
            ErrorCode apiResult;       // API実行結果

            // 要求IDの採番
            requestID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ButtonPress);

            // API実行
            apiResult = KXCstaAPILibrary.ButtonPress(buttonPressExtNo, button, requestID);

            // 回線制御要求ログ出力
            CClientEngineLogFileController.APIRequestLog("ButtonPress", requestID.ToString(), apiResult.ToString(), buttonPressExtNo, button.ToString());

            // 返却値設定
            if (apiResult == ErrorCode.CSTA_OK)
            {
                // 正常なら、true返却
                return true;
            }
            else
            {
                // 異常なら、要求ID情報を削除して、falseを返す。
                CRequestIdController.RemoveFunctionID(requestID);
                // This is the last method that keeps its ID in a local. The overloads below use
                // the instance fields.
                return false;
            }
        }

        /// <summary>
        /// Sends the same request as the three-argument ClearConnection but writes the ID to
        /// RequestID and keeps the ID and result in the instance fields. RequestID is set before
        /// the library call, so the caller receives it even when false is returned, and by then
        /// that ID has already been passed to RemoveFunctionID.
        /// </summary>
        public bool ClearConnection(string clrCallNumber, int clrDeviceID, string callID, out int RequestID)
        {
            // Overwrites any ID left in the shared field by an earlier field-based call on this
            // instance.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ClearConnection);
            // Assigned here, before either return, so the out parameter is set on both paths as C#
            // requires.
            RequestID = m_FuncID;

            m_ERR = KXCstaAPILibrary.ClearConnection(clrCallNumber, clrDeviceID, callID, m_FuncID);

            // Uses the same log label and fields as the other ClearConnection, so log lines from
            // the two overloads look alike.
            CClientEngineLogFileController.APIRequestLog("ClearConnection", m_FuncID.ToString(), m_ERR.ToString(), clrCallNumber, clrDeviceID.ToString(), callID);

            if (m_ERR == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                // m_FuncID and RequestID both still hold this removed ID after the method returns.
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// requestType is passed into the registration together with the function kind. Otherwise
        /// this sends the same library request and log line as MakeCall(string, string, string,
        /// string), and it also leaves followMeNumber and reserve out of the log.
        /// </summary>
        public bool MakeCall(CDataStrucMain.RequestType requestType, string orgCallNumber, string calledNumber, string followMeNumber, string reserve)
        {
            // The request type goes only to RegisterFunctionID. KXCstaAPILibrary.MakeCall below
            // receives just the numbers and the ID.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.MakeCall, requestType);

            m_ERR = KXCstaAPILibrary.MakeCall(orgCallNumber, calledNumber, followMeNumber, reserve, m_FuncID);
            

            CClientEngineLogFileController.APIRequestLog("MakeCall", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, calledNumber);

            // The result is read back from the field rather than a local, so the field holds the
            // value the caller's true or false was based on.
            if (m_ERR == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// Takes an extra CallID after orgCallNumber and calls KXCstaAPILibrary.SetMakeCall instead
        /// of MakeCall. It still registers the MakeCall function kind and logs under the label
        /// "MakeCall", so its log lines differ from the other overload only by the extra CallID
        /// field.
        /// </summary>
        public bool MakeCall(CDataStrucMain.RequestType requestType, string orgCallNumber, string CallID, string calledNumber, string followMeNumber, string reserve)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.MakeCall, requestType);

            // CallID goes second, between the originating and called numbers, which is also its
            // position in the log line below.
            m_ERR = KXCstaAPILibrary.SetMakeCall(orgCallNumber, CallID, calledNumber, followMeNumber, reserve, m_FuncID);
            

            CClientEngineLogFileController.APIRequestLog("MakeCall", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, CallID, calledNumber);

            if (m_ERR == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                // The removed ID is not returned to the caller. This overload has no out
                // parameter.
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// requestType comes last here, whereas in the MakeCall overloads it comes first. That
        /// extra parameter is what sets this overload apart from the four-argument SendDTMF.
        /// </summary>
        public bool SendDTMF(string connectionCallNo, int connectionDevNo, string callID, string sendCharacter, CDataStrucMain.RequestType requestType)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.SendDTMF, requestType);

            // The library call is the same as in the other SendDTMF. The request type takes no
            // part in it.
            m_ERR = KXCstaAPILibrary.SendDTMF(connectionCallNo, connectionDevNo, callID, sendCharacter, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("SendDTMF", m_FuncID.ToString(), m_ERR.ToString(), connectionCallNo, connectionDevNo.ToString(), callID, sendCharacter);

            if (m_ERR == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                // m_ERR keeps the failing result after return, until the next field-based call
                // overwrites it.
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// Registers with callID, as DialDigits does, and also returns the ID through RequestID.
        /// RequestID is assigned before the library call, so the caller gets it on both paths.
        /// </summary>
        public bool HoldCall(string orgCallNumber, string callID, out int RequestID)
        {
            // Unlike the plain HoldCall, which registers by function kind only, the call ID is
            // passed here as well.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.HoldCall, callID);
            RequestID = m_FuncID;

            m_ERR = KXCstaAPILibrary.HoldCall(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("HoldCall", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                // As in the other field-based overloads, the false path leaves RequestID and
                // m_FuncID holding the ID that was just removed.
                return false;
            }
        }
    }
}
