/*
 * Each public method sends one PBX-side request through KXCstaAPI.KXCstaAPILibrary and follows the
 * same steps. It gets a request ID from CRequestIdController, sends the request with that ID,
 * writes a request log line with the library's error code, and reports whether the library
 * accepted the request. CSTA_OK only means the library took the request: the ID is left
 * registered, and any other code makes the method remove the ID again. A few methods take the ID
 * from the caller instead of registering it, but still remove it on failure, so the caller must
 * have registered it first. LogIn sets PBX mode on the shared CClientEngineDataBuffer instance,
 * and CALogout and CAAbort clear the per-ascId PBX monitor list in PBXExtensionNumberCollector
 * when they succeed. Enum arguments are cast by numeric value into the library's own enum types,
 * so each enum pair must keep the same underlying values.
 */
using ClientEngine.Controller;
using System.Collections.Generic;

namespace ClientEngine.APIRequest2
{
    /// <summary>
    /// PBX系Control
    /// </summary>
    internal class CClientEngPBXControl
    {
        /// <summary>
        /// LogInを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="password">ログインPassword</param>
        /// <param name="appTitle">アプリケーションタイトル</param>
        /// <param name="ipAddress">CAServerのIPアドレス</param>
        /// <param name="port">CAServerのポート番号</param>
        /// <param name="ascId">AscId</param>
        /// <param name="iConKind">コネクションの種類</param>
        /// <returns></returns>
        public bool LogIn(string orgCallNumber, string password,
                            DataStructure.CDataStrucMain.AppTitle appTitle,
                            string ipAddress, int port, int ascId, int iConKind = 0)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.CALogin, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.CALogin(orgCallNumber, password,
                                            (KXCstaAPI.CDataStrucMain.AppTitle)appTitle, ipAddress, port,
                                            (KXCstaAPI.CDataStrucMain.ConKind)iConKind, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("LogIn", iFuncID.ToString(), iResult.ToString(), orgCallNumber, "****", appTitle.ToString(), ipAddress, port.ToString(), iConKind.ToString());
      
            //PBX.マルチテナントのフラグ設定
            CClientEngineDataBuffer.GetInstance.IsPBXMode = true;

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The library accepted CALogin, so the ID registered for CALogin under this ascId
                // stays registered; whether the login itself succeeds is not known at this point.
                // IsPBXMode on the shared buffer instance was set before the result check, so it
                // is already true here and also stays true on the failure path below.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Only a rejected request gives its ID back, so CRequestIdController keeps IDs
                // only for requests the library took. The log line above already holds this ID
                // with the error code and shows the password as "****" instead of its value.
                CRequestIdController.RemoveFunctionID(iFuncID);
                // iConKind defaults to 0 and, like appTitle, is cast to the library's enum by
                // numeric value, so 0 maps to whichever ConKind member has the value 0 in the
                // library.
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetCALoginStateを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="ascId">AscId</param>
        /// <param name="funcID">リクエスト種別ID</param>
        /// <returns></returns>
        public bool GetCALoginState(string orgCallNumber, int ascId, int funcID)
        {
            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetCALoginState(orgCallNumber, funcID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetCALoginState", funcID.ToString(), iResult.ToString(), orgCallNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // This method registers no ID itself: funcID must already be registered by the
                // caller, and on acceptance it stays registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // The caller's funcID is removed on rejection even though it was registered
                // elsewhere, so after false it is no longer held by CRequestIdController.
                CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetSystemIDを行います。
        /// </summary>
        /// <param name="ascId">AscId</param>
        /// <returns></returns>
        public bool GetSystemID(int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemID, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemID(iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSystemID", iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The ID is registered with ascId and passed to the library before ascId;
                // acceptance leaves it registered for GetSystemID.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the registered ID is removed. This method changes no other state, so
                // after false only the log line remains.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetSystemInformationを行います。
        /// </summary>
        /// <returns></returns>
        public bool GetSystemInformation()
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemInformation);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemInformation(iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSystemInformation", iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Registers through the overload that takes only the function kind, with no ascId,
                // and the library gets nothing but the ID; accepted requests keep it registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // On failure the ID is removed again, so repeated failed calls do not build up
                // registered IDs.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetTimeServiceを行います。
        /// </summary>
        /// <param name="tenantNo">TenantNo</param>
        /// <param name="ascId">AscId</param>
        /// <returns></returns>
        public bool GetTimeService(int tenantNo, int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetTimeService, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetTimeService(tenantNo, iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetTimeService", iFuncID.ToString(), iResult.ToString(), tenantNo.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // tenantNo goes to the library unchanged and is only logged as text; this method
                // does no range check, so any int is passed on.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejection removes the ID that was registered with ascId above.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// StartCAMonitorを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="ascId">AscId</param>
        /// <param name="funcID">リクエスト種別ID</param>
        /// <returns></returns>
        public bool StartCAMonitor(string orgCallNumber, int ascId, int funcID)
        {
   
            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.StartCAMonitor(orgCallNumber, funcID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("StartCAMonitor", funcID.ToString(), iResult.ToString(), orgCallNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Like GetCALoginState, this relies on a funcID the caller has already registered
                // and registers none itself; on acceptance that ID is kept.
                return true;
            }
            //リクエスト失敗
            else
            {
                // A caller-owned funcID is removed here on failure, so the caller finds it already
                // released after false.
                CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// StartMonitorを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <returns></returns>
        public bool StartMonitor(string orgCallNumber)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.StartMonitor);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.StartMonitor(orgCallNumber, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("StartMonitor", iFuncID.ToString(), iResult.ToString(), orgCallNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Registers without ascId and sends only the extension number and ID. This method
                // does not touch the PBX monitor list that CALogout and CAAbort clear.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID for StartMonitor is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// StopMonitorを行います。
        /// </summary>
        /// <returns></returns>
        public bool StopMonitor()
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.StopMonitor);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.StopMonitor(iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("StopMonitor", iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // StopMonitor takes no extension number: the library call carries only the new ID,
                // and acceptance keeps that ID registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID is removed, and nothing else about monitoring changes in this
                // method.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// CALogoutを行います。
        /// </summary>
        /// <param name="ascId">AscId</param>
        /// <returns></returns>
        public bool CALogout(int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.CALogout, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.CALogout(iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("CALogout", iFuncID.ToString(), ascId, iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The PBX monitor list for this ascId is cleared only after the library accepts
                // CALogout; the ID registered for CALogout with the same ascId is kept. The log
                // call above uses an APIRequestLog form that takes ascId as an int before the
                // result text.
                PBXExtensionNumberCollector.GetInstance.ClearPBXMonitorList(ascId);
                return true;
            }
            //リクエスト失敗
            else
            {
                // On rejection only the ID is removed: the monitor list is left as it was, so a
                // failed logout keeps the monitored extensions for this ascId.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// CAAbortを行います。
        /// </summary>
        /// <param name="ascId">AscId</param>
        /// <returns></returns>
        public bool CAAbort(int ascId)
        {
            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.CAAbort(ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("CAAbort", ascId, iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // CAAbort registers no ID and passes only ascId, so on acceptance its only effect
                // besides logging is clearing the PBX monitor list for that ascId.
                PBXExtensionNumberCollector.GetInstance.ClearPBXMonitorList(ascId);
                return true;
            }
            //リクエスト失敗
            else
            {
                // With no registered ID there is nothing to remove on rejection, and the monitor
                // list stays unchanged.
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// SetCAIPAddressを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="ipAddress">CAServerのIPアドレス</param>
        /// <param name="port">CAServerのポート番号</param>
        /// <returns></returns>
        public bool SetCAIPAddress(string orgCallNumber, string ipAddress, int port)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetCAIPAddress);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetCAIPAddress(orgCallNumber, ipAddress, port, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("SetCAIPAddress", iFuncID.ToString(), iResult.ToString(), orgCallNumber, ipAddress, port.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Registers without ascId. ipAddress and port are passed and logged as given, and
                // this method does not validate either one.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the SetCAIPAddress ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetSupervisorReportを行います。
        /// </summary>
        /// <param name="icdGroupDialNumber">ICDグループの内線番号</param>
        /// <returns></returns>
        public bool GetSupervisorReport(string icdGroupDialNumber)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSupervisorReport);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSupervisorReport(icdGroupDialNumber, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSupervisorReport", iFuncID.ToString(), iResult.ToString(), icdGroupDialNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The ICD group number is sent and logged as given, and an accepted request keeps
                // its ID registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejection removes the ID registered for GetSupervisorReport.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// ChangeLoginPasswordを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="oldPassword">現行パスワード</param>
        /// <param name="newPassword">新パスワード</param>
        /// <returns></returns>
        public bool ChangeLoginPassword(string orgCallNumber, string oldPassword, string newPassword)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.ChangeLoginPassword);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.ChangeLoginPassword(orgCallNumber, oldPassword, newPassword, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("ChangeLoginPassword", iFuncID.ToString(), iResult.ToString(), orgCallNumber, "****", "****");

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Both passwords go to the library as given but appear only as "****" in the log;
                // acceptance keeps the ID registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID is removed, and false tells the caller that the password change
                // request was not accepted.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// SetAbsentMessageを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="characterType">文字種</param>
        /// <param name="requestType">機能タイプ</param>
        /// <param name="absentMeesage">不在メッセージ</param>
        /// <param name="umPresenceNo">UMプレゼンスNo</param>
        /// <returns></returns>
        public int SetAbsentMessage(string orgCallNumber, DataStructure.CDataStrucMain.CharacterType characterType, DataStructure.CDataStrucMain.RequestType requestType, string absentMeesage, int umPresenceNo)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetAbsentMessage, absentMeesage, orgCallNumber, requestType);

            // The ID was registered together with the message text, extension number and
            // requestType; requestType is passed only to that registration, not to the library
            // call. characterType is cast by numeric value to the library's CharacterType.
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetAbsentMessage(orgCallNumber, (KXCstaAPI.CDataStrucMain.CharacterType)characterType, absentMeesage, iFuncID, umPresenceNo);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("SetAbsentMessage", iFuncID.ToString(), iResult.ToString(), orgCallNumber, characterType.ToString(), absentMeesage, umPresenceNo.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Returns the registered ID instead of true, giving the caller the value the
                // request was sent with.
                return iFuncID;
            }
            //リクエスト失敗
            else
            {
                // Removal comes before the -1 return, so -1 never refers to a registered ID.
                CRequestIdController.RemoveFunctionID(iFuncID);
                // -1 marks rejection; callers compare against it rather than against a bool.
                return -1;
            }
            //---------------------
        }

        /// <summary>
        /// SetFwdDndを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="intFwdType">内部転送・不在転送種別</param>
        /// <param name="intFwdDiallingNumber">内部転送・不在転送の転送先内線番号</param>
        /// <param name="intActivateFwd">true:内部番送の着信転送を起動する  false:内部番送の着信転送をキャンセルする（転送先内線は「”」でOK）</param>
        /// <param name="extFwdType">外部転送・不在転送種別</param>
        /// <param name="extFwdDiallingNumber">外部転送・不在転送の転送先内線番号</param>
        /// <param name="extActivateFwd">true:外部番送の着信転送・不在転送を起動する  false:外部番送の着信転送・不在転送をキャンセルする（転送先内線は「”」でOK）</param>
        /// <returns></returns>
        public bool SetFwdDnd(string orgCallNumber, DataStructure.CDataStrucMain.IntFwdDNDType intFwdType, string intFwdDiallingNumber, bool intActivateFwd, DataStructure.CDataStrucMain.ExtFwdDNDType extFwdType, string extFwdDiallingNumber, bool extActivateFwd)
        {
            // The bool overload always sends RequestType.Normal through the int overload and turns
            // its result into a bool. The int overload returns the ID on acceptance and -1 on
            // rejection, and any result of 0 or below counts as failure here. For example, -1
            // gives false and an ID of 5 gives true.
            if (SetFwdDnd(orgCallNumber, DataStructure.CDataStrucMain.RequestType.Normal, intFwdType, intFwdDiallingNumber, intActivateFwd, extFwdType, extFwdDiallingNumber, extActivateFwd) <= 0)
            {
                // At this point the int overload has already removed the ID if the library
                // rejected the request.
                return false;
            }
            // Reached only for a positive ID, which the int overload has left registered.
            return true;
        }

        /// <summary>
        /// SetFwdDndを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="requestType">機能タイプ</param>
        /// <param name="intFwdType">内部転送・不在転送種別</param>
        /// <param name="intFwdDiallingNumber">内部転送・不在転送の転送先内線番号</param>
        /// <param name="intActivateFwd">true:内部番送の着信転送を起動する  false:内部番送の着信転送をキャンセルする（転送先内線は「”」でOK）</param>
        /// <param name="extFwdType">外部転送・不在転送種別</param>
        /// <param name="extFwdDiallingNumber">外部転送・不在転送の転送先内線番号</param>
        /// <param name="extActivateFwd">true:外部番送の着信転送・不在転送を起動する  false:外部番送の着信転送・不在転送をキャンセルする（転送先内線は「”」でOK）</param>
        /// <returns></returns>
        public int SetFwdDnd(string orgCallNumber, DataStructure.CDataStrucMain.RequestType requestType, DataStructure.CDataStrucMain.IntFwdDNDType intFwdType, string intFwdDiallingNumber, bool intActivateFwd, DataStructure.CDataStrucMain.ExtFwdDNDType extFwdType, string extFwdDiallingNumber, bool extActivateFwd)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetFwdDnd, requestType);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetFwdDnd(orgCallNumber, (KXCstaAPI.CDataStrucMain.IntFwdDNDType)intFwdType, intFwdDiallingNumber, intActivateFwd, (KXCstaAPI.CDataStrucMain.ExtFwdDNDType)extFwdType, extFwdDiallingNumber, extActivateFwd, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("SetFwdDnd", iFuncID.ToString(), iResult.ToString(), orgCallNumber, intFwdType.ToString(), intFwdDiallingNumber, intActivateFwd.ToString(), extFwdType.ToString(), extFwdDiallingNumber, extActivateFwd.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // requestType goes only to the ID registration, not to the library. The library
                // receives the internal and external forwarding settings in one request, with each
                // enum cast by numeric value. The ID returned is the one the request was sent
                // with.
                return iFuncID;
            }
            //リクエスト失敗
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncID);
                // Rejected: the ID is removed and -1 returned, which the bool overload maps to
                // false.
                return -1;
            }
            //---------------------
        }

        /// <summary>
        /// SetSystemSpeedDialを行います。
        /// </summary>
        /// <param name="orgCallNumber">ログインUsr内線番号</param>
        /// <param name="serialNumber">カーソル位置</param>
        /// <param name="registeredDigits">短縮先電話番号</param>
        /// <param name="characterType">文字種</param>
        /// <param name="speedDialName">登録名称</param>
        /// <returns></returns>
        public bool SetSystemSpeedDial(string orgCallNumber, int serialNumber, string registeredDigits, DataStructure.CDataStrucMain.CharacterType characterType, string speedDialName)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetSystemSpeedDial);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetSystemSpeedDial(orgCallNumber, serialNumber, registeredDigits, (KXCstaAPI.CDataStrucMain.CharacterType)characterType, speedDialName, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("SetSystemSpeedDial", iFuncID.ToString(), iResult.ToString(), orgCallNumber, serialNumber.ToString(), registeredDigits, characterType.ToString(), speedDialName);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // serialNumber, registeredDigits and speedDialName are passed and logged
                // unchanged; the ID, registered without ascId, stays registered on acceptance.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejection removes the SetSystemSpeedDial ID.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// SetTimeServiceを行います。
        /// </summary>
        /// <param name="tenantNo">テナント番号</param>
        /// <param name="mode">時刻同期モード</param>
        /// <returns></returns>
        public bool SetTimeService(int tenantNo, DataStructure.CDataStrucMain.TimeServiceMode mode)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetTimeService);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetTimeService(tenantNo, (KXCstaAPI.CDataStrucMain.TimeServiceMode)mode, iFuncID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("SetTimeService", iFuncID.ToString(), iResult.ToString(), tenantNo.ToString(), mode.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // mode is cast by numeric value to the library's TimeServiceMode and logged by its
                // name in this code's enum; acceptance keeps the ID.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetCAIPAddressを行います。
        /// </summary>
        /// <param name="targetCallNo">ログインUsr内線番号</param>
        /// <param name="ascId">AscId</param>
        /// <returns></returns>
        public bool GetCAIPAddress(string targetCallNo, int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetCAIPAddress, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetCAIPAddress(targetCallNo, iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetCAIPAddress", iFuncID.ToString(), iResult.ToString(), targetCallNo);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Registers with ascId and queries for targetCallNo; on acceptance the ID stays
                // registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejection removes the ID registered with ascId for GetCAIPAddress.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// GetSystemSpeedDialRevisionを行います。
        /// </summary>
        /// <param name="ascId">AscId</param>
        /// <returns></returns>
        public bool GetSystemSpeedDialRevision(int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetAllTenantSpeedDialRevision, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetAllTenantSpeedDialRevision(iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetAllTenantSpeedDialRevision", iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Although the method name refers to system speed dial, it registers and sends
                // GetAllTenantSpeedDialRevision and logs under that label, so the log shows that
                // name.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the GetAllTenantSpeedDialRevision ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// SetExtraTimeOutを行います。
        /// </summary>
        /// <param name="bIsExtraTimeOut">true:2倍のタイムアウト時間を使用する  false:1倍のタイムアウト時間を使用する</param>
        public void SetExtraTimeOut(bool bIsExtraTimeOut)
        {
            // Only forwards the flag to the library: no ID is registered and no request log line
            // is written, so a timeout change leaves no entry in the request log.
            KXCstaAPI.KXCstaAPILibrary.SetExtraTimeOut(bIsExtraTimeOut);
        }

        /// <summary>
        /// Usr情報要求(GetSystemDataInfoCOS)を行います。
        /// </summary>
        /// <param name="extNumber"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetSystemDataInfoCOS(string extNumber, int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoCOS, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoCOS(extNumber, iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSsystemDataCOS", iFuncID.ToString(), iResult.ToString(), extNumber, ascId.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The log label is the literal string passed above, not the method name, and the
                // line includes extNumber and ascId; acceptance keeps the ID registered with
                // ascId.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// StartConfGroupMonitorReqを行います。
        /// </summary>
        /// <param name="deviceNumber">グループ内線番号</param>
        /// <returns></returns>
        public bool StartConfGroupMonitor(string deviceNumber)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.StartConfGroupMonitor);

            // グループ監視開始要求
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.StartConfGroupMonitorReq(iFuncId, deviceNumber);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("StartConfGroupMonitorReq", iFuncId.ToString(), iResult.ToString(), deviceNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The library call takes the ID first and the group's device number second;
                // acceptance keeps the ID registered for StartConfGroupMonitor.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejection removes the StartConfGroupMonitor ID.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// StopConfGroupMonitorReqを行います。
        /// </summary>
        /// <param name="deviceNumber">グループ内線番号</param>
        /// <returns></returns>
        public bool StopConfGroupMonitor(string deviceNumber)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.StopConfGroupMonitor);

            // グループ監視停止要求
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.StopConfGroupMonitorReq(iFuncId, deviceNumber);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("StopConfGroupMonitorReq", iFuncId.ToString(), iResult.ToString(), deviceNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Uses its own function kind, separate from the start request, so start and stop
                // each get their own registration.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejected: the StopConfGroupMonitor ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 会議グループコール方式の制限機能の有無を取得する
        /// </summary>
        /// <returns>true：成功  false：失敗</returns>
        public bool GetConfGroupCallMode()
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetConfGroupCallMode);

            // グループコール方式取得要求
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetConfGroupCallModeReq(iFuncId);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("GetConfGroupCallModeReq", iFuncId.ToString(), iResult.ToString(), "");

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The request carries only the ID, so no group or device number is bound to it in
                // this method.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejection removes the GetConfGroupCallMode ID.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// グループ一覧情報を取得する
        /// </summary>
        /// <param name="GroupNo">グループ番号</param>
        /// <returns>true：成功  false：失敗</returns>
        public bool GetConfGroupList(int GroupNo)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetConfGroupList);

            // グループ一覧情報取得要求
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetConfGroupReq(iFuncId, GroupNo);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("GetConfGroupReq", iFuncId.ToString(), iResult.ToString(), GroupNo.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // GroupNo is sent as given without a check; acceptance keeps the ID registered for
                // GetConfGroupList through the GetConfGroupReq call.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejected: the ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// Usr情報要求(グループ別会議メンバー情報取得)を行います。
        /// </summary>
        /// <param name="GroupNo">グループ番号</param>
        /// <returns>true：成功  false：失敗</returns>
        public bool GetConfGroupMemberList(int GroupNo)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetConfGroupMemberList);

            // グループメンバー情報取得要求
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetConfGroupMembersReq(iFuncId, GroupNo);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("GetConfGroupMembersReq", iFuncId.ToString(), iResult.ToString(), GroupNo.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Requests the member list of GroupNo through GetConfGroupMembersReq while the ID
                // is registered under GetConfGroupMemberList.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejection removes the GetConfGroupMemberList ID.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 会議グループ設定要求
        /// </summary>
        /// <param name="lockDeviceNumber">変更対象の会議グループを含む複数機能電話機の電話番号</param>
        /// <param name="lstConfGroupFuncList">変更対象の会議グループ設定情報のリスト</param>
        /// <returns>true：成功  false：失敗</returns>
        public bool SetConfGroupFunctionList(string lockDeviceNumber, List<DataStructure.CDataStrucMain.ConfGroupFunction> lstConfGroupFuncList)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetConfGroupFunctionList);

            // Builds the library's own list with one new ConfGroupFunction per input item, in
            // input order, so the library never receives this code's DataStructure objects. An
            // empty input list produces an empty list for the library and no per-item log lines.
            List<KXCstaAPI.ConfGroupFunction> ConfGroupFuncList = new List<KXCstaAPI.ConfGroupFunction>();
            // A null lstConfGroupFuncList throws from this foreach after the ID has been
            // registered and before the library is called.
            foreach (DataStructure.CDataStrucMain.ConfGroupFunction innerConfGroupFunc in lstConfGroupFuncList)
            {
                // Each field is copied one by one, and GroupType is cast by numeric value, so the
                // two ConfGroupType enums must keep matching values.
                KXCstaAPI.ConfGroupFunction confGroupFunc = new KXCstaAPI.ConfGroupFunction();
                confGroupFunc.GroupType = (KXCstaAPI.CDataStrucMain.ConfGroupType)innerConfGroupFunc.GroupType;
                confGroupFunc.GroupNo = innerConfGroupFunc.GroupNo;
                confGroupFunc.GroupName = innerConfGroupFunc.GroupName;
                confGroupFunc.LocationNo = innerConfGroupFunc.LocationNo;
                confGroupFunc.DialingNumber = innerConfGroupFunc.DialingNumber;
                // Items are added before the type check, so every input item reaches the library
                // whatever its GroupType.
                ConfGroupFuncList.Add(confGroupFunc);

                // The branch only decides what is logged: Group entries log number and name, and
                // every other type logs number, location and dialing number.
                if (innerConfGroupFunc.GroupType == DataStructure.CDataStrucMain.ConfGroupType.Group)  // グループ
                {
                    LoggerIF.CEngineLog.writeInfo("[APIRequest][SetConfGroupFunctionList] GroupNo: "
                                                        + innerConfGroupFunc.GroupNo + ", GroupName: " + innerConfGroupFunc.GroupName);
                }
                else  // 特定ユーザ
                {
                    // Any GroupType other than Group lands here, including members added to the
                    // enum later.
                    LoggerIF.CEngineLog.writeInfo("[APIRequest][SetConfGroupFunctionList] GroupNo: "
                                                        + innerConfGroupFunc.GroupNo + ", LocationNo: " + innerConfGroupFunc.LocationNo
                                                        + ", DialingNumber: " + innerConfGroupFunc.DialingNumber);
                }
            }

            // 会議グループ設定要求
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetConfGroupFunctionList(iFuncId, lockDeviceNumber, ConfGroupFuncList);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("SetConfGroupFunctionList", iFuncId.ToString(), iResult.ToString(), lockDeviceNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The whole list is sent in one request together with lockDeviceNumber, so
                // acceptance keeps a single ID, not one per item.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejected: the one ID for the whole list is removed.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        ///  使用可能開始時間ボタンの設定の有無と時間の取得要求を送信する
        /// </summary>
        /// <param name="server">サーバ指定  0：PrimaryServer  1：SecondaryServer</param>
        /// <returns>true：成功  false：失敗</returns>
        public bool GetSystemDataInfoCOSSetting(int server)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoCOSSetting);

            // 開始時間使用可能有無要求送信
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoCOSSetting(iFuncId, server);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSystemDataInfoCOSSetting", iFuncId.ToString(), iResult.ToString(), server.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // server is documented as 0 for primary and 1 for secondary, but it is not checked
                // and any int is passed on; acceptance keeps the ID.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejection removes the GetSystemDataInfoCOSSetting ID.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// パイロット仕様機能（自動転送ボタン）の有無を取得要求を送信する
        /// </summary>
        /// <param name="server">サーバ指定  0：PrimaryServer  1：SecondaryServer</param>
        /// <returns>true：成功  false：失敗</returns>
        public bool GetSystemDataInfoCentralizedVM(int server)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoCentralizedVM);

            // 自動転送ボタン有無要求送信
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoCentralizedVM(iFuncId, server);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSystemDataInfoCentralizedVM", iFuncId.ToString(), iResult.ToString(), server.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Same server argument as the COS setting request, sent under its own function
                // kind; acceptance keeps the ID registered.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejected: the GetSystemDataInfoCentralizedVM ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// PBX電話番号の取得要求を送信する
        /// </summary>
        /// <param name="server">サーバ指定  0：PrimaryServer  1：SecondaryServer</param>
        /// <returns>true：成功  false：失敗</returns>
        public bool GetSystemDataInfoPbxNumber(int server)
        {
            // 要求ID生成
            int iFuncId = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoPbxNumber);

            // PBX電話番号取得要求送信
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoPBXNumber(iFuncId, server);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("GetSystemDataInfoPbxNumber", iFuncId.ToString(), iResult.ToString(), server.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            // リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The library method is GetSystemDataInfoPBXNumber, while the function kind and
                // log label use GetSystemDataInfoPbxNumber.
                return true;
            }
            // リクエスト失敗
            else
            {
                // Rejection removes the ID registered for this request.
                CRequestIdController.RemoveFunctionID(iFuncId);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// CAServerライセンス情報取得を行います。
        /// </summary>
        /// <param name="server"></param>
        /// <param name="funcID"></param>
        /// <returns></returns>
        public bool GetCAServerLicenseInfo(int server, int funcID)
        {
            // No ID is registered here: funcID comes from the caller and is passed before server,
            // the reverse of this method's parameter order.
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetCAServerLicenseInfo(funcID, server);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetCAServerLicenseInfo", funcID.ToString(), iResult.ToString(), server.ToString());
            
            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // On acceptance the caller's funcID is left registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // The caller-registered funcID is removed on rejection, as in GetCALoginState and
                // StartCAMonitor.
                CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 会議グループインスタンスの状態変更指示を行います。
        /// </summary>
        /// <param name="GroupNo">会議グループ番号 ( 1～10 )</param>
        /// <param name="CallID">通信管理情報</param>
        /// <param name="flowStatus">会議グループインスタンスの状態</param>
        /// <returns></returns>
        public bool SetConfGroupFlowStatus(int GroupNo, string CallID, DataStructure.CDataStrucMain.ConfFlowStatus flowStatus)
        {
            // Registered without ascId. GroupNo is documented as 1 to 10 but is not checked before
            // sending.
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SetConfGroupFlowStatus);

            // flowStatus goes to the library as its int value, not as a library enum, so the
            // numbers behind ConfFlowStatus are what the library receives.
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SetConfGroupFlowStatus(iFuncID, GroupNo, CallID, (int)flowStatus);

            // ログを書く
            CClientEngineLogFileController.APIRequestLog("SetConfGroupFlowStatus", iFuncID.ToString(), iResult.ToString(), GroupNo.ToString(), CallID, flowStatus.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Accepted: the SetConfGroupFlowStatus ID stays registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 会議グループ出席メンバーリスト取得を行います。
        /// </summary>
        /// <param name="GroupNo">会議グループ番号 ( 1～10 )</param>
        /// <returns></returns>
        public bool GetConfGroupAttendeeList(int GroupNo)
        {
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetConfGroupAttendeeList);

            // Sent through GetConfGroupAttendeesReq with the ID first and the group number second.
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetConfGroupAttendeesReq(iFuncID, GroupNo);

            // The log label is the method name, not the library call's name.
            CClientEngineLogFileController.APIRequestLog("GetConfGroupAttendeeList", iFuncID.ToString(), iResult.ToString(), GroupNo.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Accepted: the GetConfGroupAttendeeList ID stays registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejection removes the ID.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 会議グループ設定要求のキャンセルを行います。
        /// </summary>
        public void CancelSetConfGroupFunctionList()
        {
            // Sends the cancel without a request ID and without reading a result.
            KXCstaAPI.KXCstaAPILibrary.CancelSetConfGroupFunctionList();
            // The log line records ID "0" and CSTA_OK as fixed values, not values taken from the
            // call.
            CClientEngineLogFileController.APIRequestLog("CancelSetConfGroupFunctionList", "0", KXCstaAPI.ErrorCode.CSTA_OK.ToString());
        }
        
        /// <summary>
        /// Usr情報要求(GetSystemDataInfoSxdpMaster)を行います。
        /// </summary>
        /// <param name="strExtensionNo"></param>
        /// <param name="ascID"></param>
        /// <returns></returns>
        public bool GetSystemDataInfoSxdpMaster(string strExtensionNo, int ascID)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoSxdpMaster, strExtensionNo, ascID);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoSxdpMaster(strExtensionNo, iFuncID, ascID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog(string.Format("GetSystemDataInfoSxdpMaster ExtensionNo: {0}, AscId:{1}", strExtensionNo, ascID.ToString()), iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The extension number and ascID go to the ID registration as well as to the
                // library, and the log puts both into the label text through string.Format.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID registered with the extension number and ascID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// PBXの全SXDP親機の内線番号を取得します。
        /// </summary>
        /// <param name="ascID">AscID</param>
        /// <returns></returns>
        public bool GetAllSxdpMasterExtension(int ascID)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetAllSxdpMasterExtension, string.Empty, ascID);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetAllSxdpMaster(iFuncID, ascID);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog(string.Format("GetAllSxdpMasterExtension, AscId:{0}", ascID.ToString()), iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // The ID is registered with string.Empty in the extension slot, in the same
                // argument shape as GetSystemDataInfoSxdpMaster, while the library's
                // GetAllSxdpMaster takes only the ID and ascID.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejection removes the GetAllSxdpMasterExtension ID.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 内線の設置位置を取得します。
        /// </summary>
        /// <param name="strExtensionNo">内線番号</param>
        /// <param name="ascID">AscID</param>
        /// <returns></returns>
        public bool GetDeviceLocation(string strExtensionNo, int ascID)
        {
            // Unlike the Sxdp requests, the ID is registered without the extension number or
            // ascID, though ascID is still passed to the library below.
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetDeviceLocation);

            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetDeviceLocation(strExtensionNo, iFuncID, ascID);

            // As in the Sxdp requests, the extension number and ascID are written into the log
            // label instead of separate log arguments.
            CClientEngineLogFileController.APIRequestLog(string.Format("GetDeviceLocation ExtensionNo: {0}, AscId:{1}", strExtensionNo, ascID.ToString()), iFuncID.ToString(), iResult.ToString());

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Accepted: the GetDeviceLocation ID stays registered.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 簡易チャットの送信要求を行います。
        /// </summary>
        /// <param name="srcExtNumber">チャット送信側の内線番号</param>
        /// <param name="dstExtNumber">チャット送信先の内線番号</param>
        /// <param name="kind">チャットメッセージ種別</param>
        /// <param name="len">チャットメッセージ長</param>
        /// <param name="data">チャットチャットデータ</param>
        /// <param name="ascId">AscId</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool SendChatDataReq(string srcExtNumber, string dstExtNumber, int kind, int len, byte[] data, int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.SendChatDataReq, ascId);
            
            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.SendChatDataReq(srcExtNumber, dstExtNumber, kind, len, data, iFuncID, ascId);
            
            //ログを書く
            CClientEngineLogFileController.APIRequestLog("SendChatDataReq", iFuncID.ToString(), iResult.ToString(), srcExtNumber, dstExtNumber, kind.ToString(), len.ToString());
            
            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // data and len go to the library as given, with len passed on its own and not
                // taken from data.Length here. Only kind and len are logged, not the chat bytes.
                // Acceptance keeps the ID registered with ascId.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Rejected: the SendChatDataReq ID is removed.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }

        /// <summary>
        /// 簡易チャットの起動要求をCAServer経由でエージェントマネージャに送信する
        /// </summary>
        /// <param name="orgCallNumber">簡易チャット起動対象の内線番号</param>
        /// <param name="ascId">AscId</param>
        /// <returns>true:成功 false:失敗</returns>
        public bool GetCALoginStateForBasicModeChat(string orgCallNumber, int ascId)
        {
            //要求ID生成
            int iFuncID = CRequestIdController.RegisterFunctionID(DataStructure.CDataStrucMain.APIFunctonList.GetCALoginStateForBasicModeChat, ascId);

            //リクエスト
            KXCstaAPI.ErrorCode iResult = KXCstaAPI.KXCstaAPILibrary.GetCALoginState(orgCallNumber, iFuncID, ascId);

            //ログを書く
            CClientEngineLogFileController.APIRequestLog("GetCALoginStateForBasicModeChat", iFuncID.ToString(), iResult.ToString(), orgCallNumber);

            //---------------------
            //呼び出し結果
            //---------------------
            //リクエスト成功
            if (iResult == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Uses the same library call as GetCALoginState but registers its own ID under
                // GetCALoginStateForBasicModeChat with ascId, so the ID sent is registered under
                // that kind instead of one supplied by the caller.
                return true;
            }
            //リクエスト失敗
            else
            {
                // Unlike GetCALoginState, the ID removed here is one this method registered
                // itself.
                CRequestIdController.RemoveFunctionID(iFuncID);
                return false;
            }
            //---------------------
        }
    }
}
