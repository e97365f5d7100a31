/*
 * Sends "get list" and "get member" queries for a session through KXCstaAPILibrary and keeps the
 * request-ID registry in CRequestIdController consistent with what was actually sent. Most methods
 * register a new function ID for the request kind and pass it to the library, then log the request
 * and its ErrorCode, and return true only on CSTA_OK. On any other code they remove the ID again.
 * Several methods take an ID the caller already registered (funcID) and skip registration, but
 * they still remove it on failure. The speed-dial methods without paging parameters only fill
 * request lists in buffer singletons and hand them to the buffer to send, and they always return
 * true.
 */
using System;

using KXCstaAPI;

using ClientEngine.APIRequestDataStrucDefine;
using ClientEngine.APIRequestDataStrucDefine.GetListMember;
using ClientEngine.DataStructure;
using ClientEngine.Controller;

namespace ClientEngine.APIRequest2
{
    /// <summary>
    /// GetListMemberカテゴリのAPI
    /// </summary>
    class CClientEngGetListMember
    {
        #region 付加機能設定取得
        /// <summary>
        /// 付加機能設定取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetFeatureList(Int32 ascId,Int32 funcID)
        {
            #region APIコール
            // The caller registers funcID before calling. This method never registers it, but it
            // does remove it when the call fails. After a false return the caller must treat that
            // ID as already released and must not remove it again.
            ErrorCode Ret = KXCstaAPILibrary.GetFeatureList(funcID, ascId);
            #endregion

            #region ログ出力
            // Logging comes after the call so the returned ErrorCode can be recorded, and it runs
            // on both outcomes. The ID is logged as its decimal string, so log lines can be
            // matched to the registry entry.
            CClientEngineLogFileController.APIRequestLog("GetFeatureList", funcID.ToString(), Ret.ToString());
            #endregion
            // Only CSTA_OK counts as accepted. Every other ErrorCode value takes the failure
            // branch and releases the ID.
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                // A request the library refused has nothing left to track. Dropping its ID here
                // keeps CRequestIdController from holding an entry for it.
                CRequestIdController.RemoveFunctionID(funcID);
            }
            return false;
        }
        #endregion

        #region ローカルトランクグループ情報取得
        /// <summary>
        /// ローカルトランクグループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetTrunkGroupList(Int32 ascId)
        {
            #region APIコール
            // Registration has to come before the library call because the ID it returns is the
            // one sent with the request. Here the entry records only the request kind and ascId.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetTrunkGroupList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetTrunkGroupList(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetTrunkGroupList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                // Without this removal, each failed call would leave a registered ID behind,
                // because a new ID is registered on every call.
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region トランクグループメンバー情報取得
        /// <summary>
        /// トランクグループメンバー取得要求
        /// </summary>
        /// <param name="trunkGroupNo"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetTrunkGroupMember(Int32 trunkGroupNo, Int32 ascId)
        {
            #region APIコール
            // trunkGroupNo is not part of the registration. Only the kind and ascId are recorded,
            // so two member requests for different trunk groups differ only by their IDs.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetTrunkGroupMember, ascId);
            // The group number goes first, then the ID, then ascId. The list-type calls take just
            // the ID and ascId.
            ErrorCode Ret = KXCstaAPILibrary.GetTrunkGroupMember(trunkGroupNo, iFuncId, ascId);
            #endregion

            #region ログ出力
            // The group number is passed as an extra log field, so a failed member query shows
            // which group it asked for.
            CClientEngineLogFileController.APIRequestLog("GetTrunkGroupMember", iFuncId.ToString(), Ret.ToString(), trunkGroupNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 内線グループ情報取得
        /// <summary>
        /// 内線グループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetExtensionGropList(Int32 ascId)
        {
            #region APIコール
            // The registered kind is GetExtensionGroupList, and the log uses the method's own
            // name. Searches in the log and in the registry use different strings for this
            // request.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExtensionGroupList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetExtensionGroupList(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetExtensionGropList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 内線グループメンバー情報取得
        /// <summary>
        /// 内線グループメンバー情報取得要求
        /// </summary>
        /// <param name="extGroupNo"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetExtensionGroupMember(Int32 extGroupNo, Int32 ascId,Int32 funcID)
        {
            #region APIコール
            // Unlike the trunk and incoming group member queries, this one uses a caller-supplied
            // funcID and does no registration of its own. The ID passes to the library unchanged,
            // between the group number and ascId.
            ErrorCode Ret = KXCstaAPILibrary.GetExtensionGroupMember(extGroupNo, funcID, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetExtensionGroupMember", funcID.ToString(), Ret.ToString(), extGroupNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                // The caller registered this ID, but a refused request still releases it here.
                CRequestIdController.RemoveFunctionID(funcID);
            }
            return false;
        }
        #endregion

        #region 着信グループ情報取得
        /// <summary>
        /// 着信グループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetIncomingGroupList(Int32 ascId)
        {
            #region APIコール
            // Registers a fresh ID on every call. Two calls in a row produce two independent
            // registrations.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetIncomingGroupList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetIncomingGroupList(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetIncomingGroupList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 着信グループメンバー情報取得
        /// <summary>
        /// 着信グループメンバー情報取得要求
        /// </summary>
        /// <param name="incomingGroupDevNo"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetIncomingGroupMember(Int32 incomingGroupDevNo, Int32 ascId)
        {
            #region APIコール
            // The device number goes to the library and the log but not to the registration, so
            // the entry holds only the kind and ascId.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetIncomingGroupMember, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetIncomingGroupMember(incomingGroupDevNo, iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetIncomingGroupMember", iFuncId.ToString(), Ret.ToString(), incomingGroupDevNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region VMグループ情報取得
        /// <summary>
        /// VMグループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetVMGroupList(Int32 ascId)
        {
            #region APIコール
            // Same flow as the other list queries. Only the registered kind and the library entry
            // point differ.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetVMGroupList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetVMGroupList(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetVMGroupList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region VMグループメンバー情報取得
        /// <summary>
        /// VMグループメンバー情報取得要求
        /// </summary>
        /// <param name="vmGroupDialNo"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetVMGroupMember(string vmGroupDialNo, Int32 ascId)
        {
            #region APIコール
            // The dial number is a string here, while the other member queries use an integer
            // group number. It is not part of the registration.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetVMGroupMember, ascId);
            // vmGroupDialNo is handed to the library as given. This method does no validation or
            // trimming.
            ErrorCode Ret = KXCstaAPILibrary.GetVMGroupMember(vmGroupDialNo, iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetVMGroupMember", iFuncId.ToString(), Ret.ToString(), vmGroupDialNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region  ドアホンユニット情報取得
        /// <summary>
        ///  ドアホンユニット情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetDoorphoneList(Int32 ascId,Int32 funcID)
        {
            #region APIコール
            // Takes the caller's funcID, like GetFeatureList. Registration is the caller's job,
            // and release on failure happens here.
            ErrorCode Ret = KXCstaAPILibrary.GetDoorphoneList(funcID, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetDoorphoneList", funcID.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(funcID);
            }
            return false;
        }
        #endregion

        #region 外接センサー情報取得
        /// <summary>
        /// 外接センサー情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetExternalSensorList(Int32 ascId, Int32 funcID)
        {
            #region APIコール
            // The caller's funcID is sent as is. A mismatch between this ID and what the caller
            // registered is not detected here.
            ErrorCode Ret = KXCstaAPILibrary.GetExternalSensorList(funcID, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetExternalSensorList", funcID.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(funcID);
            }
            return false;
        }
        #endregion

        #region SVM情報取得
        /// <summary>
        /// SVM情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetSVMList(Int32 ascId, Int32 funcID)
        {
            #region APIコール
            // Same caller-ID pattern as the other caller-ID list queries. Ownership of funcID
            // passes here only on failure.
            ErrorCode Ret = KXCstaAPILibrary.GetSVMList(funcID, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetSVMList", funcID.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(funcID);
            }
            return false;
        }
        #endregion

        #region 不在メッセージ情報取得
        /// <summary>
        /// 不在メッセージ情報取得要求
        /// </summary>
        /// <param name="devCallNumber"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetAbsentMessage(string devCallNumber, Int32 ascId)
        {
            #region APIコール
            // The registration includes devCallNumber as well as ascId, so the registry entry
            // itself records which device was asked about. The group member queries do not do
            // this.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAbsentMessage, devCallNumber, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetAbsentMessage(devCallNumber, iFuncId, ascId);
            #endregion

            #region ログ出力
            // devCallNumber is logged directly as the extra field because it is already a string.
            CClientEngineLogFileController.APIRequestLog("GetAbsentMessage", iFuncId.ToString(), Ret.ToString(), devCallNumber);
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 転送/DND状態取得
        /// <summary>
        /// 転送/DND状態取得要求
        /// </summary>
        /// <param name="devCallNumber"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetFwdDnd(string devCallNumber, Int32 ascId)
        {
            #region APIコール
            // Registers with the kind, the device number and ascId, the same shape as
            // GetAbsentMessage, so entries for different devices can be told apart.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetFwdDnd, devCallNumber, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetFwdDnd(devCallNumber, iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetFwdDnd", iFuncId.ToString(), Ret.ToString(), devCallNumber);
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId); 
            }
            return false;
        }
        #endregion

        #region システム短縮ダイヤル情報取得
        /// <summary>
        /// システム短縮ダイヤル情報取得要求
        /// </summary>
        /// <param name="startSerialNo"></param>
        /// <param name="getNumber"></param>
        /// <returns></returns>
        public bool GetSystemSpeedDial(Int32 startSerialNo, Int32 getNumber)
        {
            #region APIコール
            // Registers under the GetSystemSpeedDial kind with the string "0" and no ascId. The
            // tenant overload uses the same kind with its tenant number as text, so an entry made
            // here looks like one for tenant "0".
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetSystemSpeedDial, "0");
            // The library call takes the start serial number, the count and the ID, with no ascId.
            // For example, start 0 and count 1000 ask for serial numbers 0 to 999.
            ErrorCode Ret = KXCstaAPILibrary.GetSystemSpeedDial(startSerialNo, getNumber, iFuncId); 
            #endregion

            #region ログ出力
            // Both paging values are logged, so a failed page can be identified by its start and
            // count.
            CClientEngineLogFileController.APIRequestLog("GetSystemSpeedDial", iFuncId.ToString(), Ret.ToString(), startSerialNo.ToString(), getNumber.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region  ブロードキャストグループ情報取得
        /// <summary>
        ///  ブロードキャストグループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetBroadcastGroupList(Int32 ascId)
        {
            #region APIコール
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetBroadcastGroupList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetBroadcastGroupList(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetBroadcastGroupList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region ブロードキャストグループメンバー情報取得
        /// <summary>
        /// ブロードキャストグループメンバー情報取得要求
        /// </summary>
        /// <param name="broadcastGroupNo"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetBroadcastGroupMember(Int32 broadcastGroupNo, Int32 ascId)
        {
            #region APIコール
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetBroadcastGroupMember, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetBroadcastGroupMember(broadcastGroupNo, iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetBroadcastGroupMember", iFuncId.ToString(), Ret.ToString(), broadcastGroupNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 留守番電話起動状態取得
        /// <summary>
        /// 留守番電話起動状態取得要求
        /// </summary>
        /// <param name="orgCallNumber"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetMessageWaiting(string orgCallNumber, Int32 ascId)
        {
            #region APIコール
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetMessageWaiting, orgCallNumber, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetMessageWaiting(orgCallNumber, iFuncId, ascId);
            #endregion
            
            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetMessageWaiting", iFuncId.ToString(), Ret.ToString(), orgCallNumber);
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region ACD-GROUP(ACD,PCD)情報取得
        /// <summary>
        /// ACD-GROUP(ACD,PCD)情報取得要求
        /// </summary>
        /// <param name="icdGroupDialNumber"></param>
        /// <returns></returns>
        public bool GetICDGroupLoginLogoutState(string icdGroupDialNumber)
        {
            #region APIコール
            // Registers with the kind alone, with no ascId or number. The library call likewise
            // receives only the dial number and the ID.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetICDGroupLoginLogoutState);
            ErrorCode Ret = KXCstaAPILibrary.GetICDGroupLoginLogoutState(icdGroupDialNumber, iFuncId);
            #endregion

            #region ログ出力
            // The dial number is logged as the extra field. It is the only identifying detail this
            // request carries.
            CClientEngineLogFileController.APIRequestLog("GetICDGroupLoginLogoutState", iFuncId.ToString(), Ret.ToString(), icdGroupDialNumber);
            #endregion 
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 内線端末情報取得
        /// <summary>
        /// 内線端末情報取得要求
        /// </summary>
        /// <param name="orgCallNumber"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetExtDevData(string orgCallNumber, Int32 ascId)
        {
            #region APIコール
            // Registers with the device number and ascId, like the absent-message and forward/DND
            // queries.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExtDevData, orgCallNumber, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetExtDevData(orgCallNumber, iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetExtDevData", iFuncId.ToString(), Ret.ToString(), orgCallNumber);
            #endregion
            if(ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 転送装置情報取得要求
        /// <summary>
        /// 転送装置情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetParkDevice(int ascId)
        {
            #region APIコール
            // Takes a plain int ascId. It is the same type as Int32, so callers see no difference.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetParkDevice, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetParkDevice(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetParkDevice", iFuncId.ToString(), Ret.ToString());
            #endregion

            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region ページンググループ情報取得要求
        /// <summary>
        /// ページンググループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetPagingGroup( int ascId)
        {
            #region APIコール
            // Each call registers a new ID under the GetPagingGroup kind and releases it if the
            // library refuses.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetPagingGroup, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetPagingGroup(iFuncId, ascId);
            #endregion

            #region「ログ出力」
            CClientEngineLogFileController.APIRequestLog("GetPagingGroup", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 外部ページャ情報取得要求
        /// <summary>
        /// 外部ページャ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetExternalPager(int ascId)
        {
            #region APIコール
            // Same register, call, log and release order. The ID must exist in the registry before
            // the library sees it.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExternalPager, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetExternalPager(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetExternalPager", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region テナント指定短縮ダイヤル情報取得
        /// <summary>
        /// テナント指定短縮ダイヤル情報取得要求
        /// </summary>
        /// <param name="startSerialNo"></param>
        /// <param name="getNumber"></param>
        /// <param name="tenantNo"></param>
        /// <returns></returns>
        public bool GetSystemSpeedDial(Int32 startSerialNo, Int32 getNumber, Int32 tenantNo)
        {
            #region V17対応
            // Uses the same GetSystemSpeedDial kind as the two-argument overload. The tenant
            // number is registered as text, so tenant 5 is stored as "5". The library entry point
            // is the WithTenantNo variant.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetSystemSpeedDial, tenantNo.ToString());
            ErrorCode Ret = KXCstaAPILibrary.GetSystemSpeedDialWithTenantNo(startSerialNo, getNumber, tenantNo, iFuncId);
            #endregion

            #region ログ出力
            // The "(tenant)" suffix keeps this overload's log lines apart from the plain
            // GetSystemSpeedDial lines. Both share one registered kind.
            CClientEngineLogFileController.APIRequestLog("GetSystemSpeedDial(tenant)", iFuncId.ToString(), Ret.ToString(),
                startSerialNo.ToString(), getNumber.ToString(), tenantNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 指定テナント短縮ダイヤル情報取得
        /// <summary>
        /// 指定テナント短縮ダイヤル情報取得要求
        /// </summary>
        /// <param name="startSerialNo"></param>
        /// <param name="getNumber"></param>
        /// <param name="iTenantNo"></param>
        /// <returns></returns>
        public bool GetAllTenantSystemSpeedDial(Int32 startSerialNo, Int32 getNumber, Int32 iTenantNo)
        {
            // When the buffer reports that speed-dial retrieval has failed, no request is sent for
            // this page. The remaining batch is wound down instead.
            if (CClientEngineDataBuffer.GetInstance.IsSpeedDialFail)
            {
                // The speed-dial counter is decremented even though nothing was sent for this
                // page. NextAPICall then moves the queue on, so the skipped page does not stall
                // later requests.
                CClientEngineDataBuffer.GetInstance.DecreaseSpeedDialCounter();
                CAPIReqController.GetInstance.NextAPICall();
                // Returns true on the skip path, so the caller cannot tell a skipped page from a
                // sent one by the return value.
                return true;
            }

            #region V17対応
            // Registers under GetAllTenantSystemSpeedDial rather than GetSystemSpeedDial. The
            // library call is the same as the single-tenant overload, so only the registered kind
            // tells the two flows apart.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAllTenantSystemSpeedDial, iTenantNo.ToString());
            ErrorCode Ret = KXCstaAPILibrary.GetSystemSpeedDialWithTenantNo(startSerialNo, getNumber, iTenantNo, iFuncId);
            #endregion

            #region ログ出力
            // Logs the start, count and tenant, so each page of the all-tenant batch can be
            // traced.
            CClientEngineLogFileController.APIRequestLog("GetAllTenantSystemSpeedDial", iFuncId.ToString(), Ret.ToString(),
                startSerialNo.ToString(), getNumber.ToString(), iTenantNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region システム短縮ダイヤル要求
        /// <summary>
        /// システム短縮ダイヤル要求
        /// </summary>
        /// <returns></returns>
        public bool GetSystemSpeedDial()
        {
            #region バッファクリア
            // Resets the speed-dial buffer before new request entries are added. The list below is
            // built by appending.
            CGetSystemSpeedDialBuffer.GetInstance.ResetSystemSpeedDialBuffer();
            #endregion

            // The default page size of 1000 covers serial numbers 0 to 999 in a single request.
            Int32 iGetNumber = 1000;
            #region PBMODEは50件ごと
            if (CClientEngineDataBuffer.GetInstance.IsPBXMode)
            {
                // In PBX mode pages are 50 entries.
                iGetNumber = 50;
            }
            #endregion

            // With 1000 the loop runs once (start 0). With 50 it runs 20 times (starts 0, 50, …
            // 950), each page asking for 50 entries. The bound is always 1000, whatever the page
            // size.
            for (int i = 0;  i < 1000; i += iGetNumber)
            {
                // リクエトストラクチャー作成
                SReqGetSystemSpeedDial sReq = new SReqGetSystemSpeedDial();
                sReq.startSerialNo = i;
                sReq.getNumber = iGetNumber;

                // リストに追加
                CGetSystemSpeedDialBuffer.GetInstance.SystemSpeedDialRequestList.Add(sReq);
            }

            // Sending is left to the buffer. This method does not call the library itself and sees
            // no ErrorCode.
            CGetSystemSpeedDialBuffer.GetInstance.SpeedDialRequest();

            // Always true, even if the buffer sends nothing or a request fails later.
            return true;
        }

        #endregion
        #region 全テナント短縮ダイヤル要求
        /// <summary>
        /// 全テナント短縮ダイヤル要求
        /// </summary>
        /// <returns></returns>
        public bool GetAllTenantSystemSpeedDial()
        {
            #region バッファクリア
            // The reset goes to CClientEngineDataBuffer, not CGetSystemSpeedDialBuffer. The
            // per-tenant list lives there.
            CClientEngineDataBuffer.GetInstance.ResetSystemSpeedDialBuffer();
            #endregion

            // The page-size rule is the same as the single-tenant batch: 1000 normally, 50 in PBX
            // mode.
            Int32 iGetNumber = 1000;
            #region PBMODEは50件ごと
            if (CClientEngineDataBuffer.GetInstance.IsPBXMode)
            {
                iGetNumber = 50;
            }
            #endregion
            // Tenants 1 to 32 are each split into pages, in order. That gives 32 requests
            // normally, or 32 × 20 = 640 in PBX mode.
            for (int tenantNo = 1; tenantNo <= 32; ++tenantNo)
            {
                for (int i = 0; i < 1000; i += iGetNumber)
                {
                    // リクエトストラクチャー作成
                    SReqGetSystemSpeedDialWithAllTenant sReq = new SReqGetSystemSpeedDialWithAllTenant();
                    sReq.startSerialNo = i;
                    sReq.getNumber = iGetNumber;
                    // Each entry carries its tenant. Pages for one tenant sit together, tenant 1
                    // first.
                    sReq.tenantNo = tenantNo;

                    // リストに追加
                    CClientEngineDataBuffer.GetInstance.TenantSpeedDialRequestList.Add(sReq);
                }
            }

            // The buffer sends the whole list. The list must be complete before this call.
            CClientEngineDataBuffer.GetInstance.AllTenantSpeedDialRequest();

            return true;
        }

        /// <summary>
        /// 全テナント短縮ダイヤル要求
        /// </summary>
        /// <returns></returns>
        public bool GetAllTenantSystemSpeedDial(string strReqTenant)
        {
            #region バッファクリア
            // Resets the same CClientEngineDataBuffer as the parameterless overload before
            // appending.
            CClientEngineDataBuffer.GetInstance.ResetSystemSpeedDialBuffer();
            #endregion

            Int32 iGetNumber = 1000;
            #region PBMODEは50件ごと
            if (CClientEngineDataBuffer.GetInstance.IsPBXMode)
            {
                iGetNumber = 50;
            }
            #endregion
            // The string is split on commas only. A null argument throws, and an empty string
            // yields one empty element that fails to parse.
            foreach (string strTnNo in strReqTenant.Split(','))
            {
                Int32 iTenantNo = 0;
                // Elements that do not parse are skipped quietly. Int32.TryParse accepts
                // surrounding spaces, so "1, 3" gives 1 and 3. No range check is made, so values
                // such as 0 or 40 are queued as they are.
                if(Int32.TryParse(strTnNo, out iTenantNo))
                {
                    // Each parsed tenant gets the full set of pages, one request or 20 in PBX
                    // mode.
                    for (int i = 0; i < 1000; i += iGetNumber)
                    {
                        // リクエトストラクチャー作成
                        SReqGetSystemSpeedDialWithAllTenant sReq = new SReqGetSystemSpeedDialWithAllTenant();
                        sReq.startSerialNo = i;
                        sReq.getNumber = iGetNumber;
                        sReq.tenantNo = iTenantNo;

                        // リストに追加
                        CClientEngineDataBuffer.GetInstance.TenantSpeedDialRequestList.Add(sReq);
                    }
                }
            }

            // Tenants 9 to 32 are appended after the listed ones whatever the string holds. For
            // "1,2" the list covers 26 tenants, which is 26 requests normally or 520 in PBX mode.
            // A listed tenant from 9 up appears twice.
            for (int tenantNo = 9;  tenantNo <= 32; ++tenantNo)
            {
                for (int i = 0;  i < 1000; i += iGetNumber)
                {
                    // リクエトストラクチャー作成
                    SReqGetSystemSpeedDialWithAllTenant sReq = new SReqGetSystemSpeedDialWithAllTenant();
                    sReq.startSerialNo = i;
                    sReq.getNumber = iGetNumber;
                    sReq.tenantNo = tenantNo;

                    // リストに追加
                    CClientEngineDataBuffer.GetInstance.TenantSpeedDialRequestList.Add(sReq);
                }
            }

            // Sending starts only after both loops have filled the list, in list order: listed
            // tenants first, then 9 to 32.
            CClientEngineDataBuffer.GetInstance.AllTenantSpeedDialRequest();

            // Returns true even when no element of the string parsed.
            return true;
        }
        #endregion

        #region 全不在メッセージ登録一覧取得要求
        /// <summary>
        /// 全不在メッセージ登録一覧取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetAllAbsentMessage(Int32 ascId, Int32 funcID)
        {
            #region APIコール
            // Uses the caller's funcID. Failure releases it, as in the other caller-ID methods.
            ErrorCode Ret = KXCstaAPILibrary.GetAllAbsentMessage(funcID, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetAllAbsentMessage", funcID.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(funcID); 
            }
            return false;
        }
        #endregion

        #region 全端末の転送/DND状態取得要求
        /// <summary>
        /// 全端末の転送/DND状態取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetAllFwdDnd(Int32 ascId, Int32 funcID)
        {
            #region APIコール
            // The caller's funcID is passed to the library's GetAllFwdDND entry point and logged
            // under the method's own name.
            ErrorCode Ret = KXCstaAPILibrary.GetAllFwdDND(funcID, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetAllFwdDnd", funcID.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                // The caller's registration is released here on failure, so a retry needs a newly
                // registered ID.
                CRequestIdController.RemoveFunctionID(funcID);
            }
            return false;
        }
        #endregion

        #region 全モードモデワクアップ設定の取得リクエスト
        /// <summary>
        /// 全モードモデワクアップ設定の取得リクエスト
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetAllWakeup(Int32 ascId)
        {
            #region APIコール
            // Registers its own ID with the kind and ascId before asking for all wake-up settings.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAllWakeup, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetAllWakeup(iFuncId, ascId);
            #endregion
            
            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetAllWakeup", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 制御履歴登録一覧要求
        /// <summary>
        /// 制御履歴登録一覧要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetAllCallLockLog( int ascId)
        {
            #region APIコール
            // Same flow as the other self-registering list queries. The ID is released only when
            // the library refuses.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAllCallLockLog, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetAllCallLockLog(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetAllCallLockLog", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region 遠隔制御一覧取得要求
        /// <summary>
        /// 遠隔制御一覧取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetAllRemoteLock( int ascId)
        {
            #region APIコール
            // The ID is registered under GetAllRemoteLock. The log name matches that kind and the
            // method name.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetAllRemoteLock, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetAllRemoteLock(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetAllRemoteLock", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region UMグループ情報取得
        /// <summary>
        /// UMグループ情報取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetUMGroupList(Int32 ascId)
        {
            #region APIコール
            // Registers under GetUMGroupList with ascId and passes the new ID straight to the
            // library.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetUMGroupList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetUMGroupList(iFuncId, ascId);
            #endregion

            #region「ログ出力」
            CClientEngineLogFileController.APIRequestLog("GetUMGroupList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region UMグループメンバー情報取得
        /// <summary>
        /// UMグループメンバー情報取得要求
        /// </summary>
        /// <param name="umGroupDialNo"></param>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetUMGroupMember(string umGroupDialNo, Int32 ascId)
        {
            #region APIコール
            // The dial number is not part of the registration, as in the VM member query. Only the
            // kind and ascId are recorded.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetUMGroupMember, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetUMGroupMember(umGroupDialNo, iFuncId, ascId);
            #endregion

            #region ログ出力
            // The dial number is logged as the extra field, so refused member requests can be told
            // apart in the log.
            CClientEngineLogFileController.APIRequestLog("GetUMGroupMember", iFuncId.ToString(), Ret.ToString(), umGroupDialNo.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion

        #region AMU装置情報リスト取得
        /// <summary>
        /// AMU装置情報リスト取得要求
        /// </summary>
        /// <param name="ascId"></param>
        /// <returns></returns>
        public bool GetNetworkInterfaceDeviceList(Int32 ascId)
        {
            #region APIコール
            // Registers with the kind and ascId, sends the request, and releases the ID if the
            // library does not return CSTA_OK.
            int iFuncId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetNetworkInterfaceDeviceList, ascId);
            ErrorCode Ret = KXCstaAPILibrary.GetNetworkInterfaceDeviceList(iFuncId, ascId);
            #endregion

            #region ログ出力
            CClientEngineLogFileController.APIRequestLog("GetNetworkInterfaceDeviceList", iFuncId.ToString(), Ret.ToString());
            #endregion
            if (ErrorCode.CSTA_OK == Ret)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(iFuncId);
            }
            return false;
        }
        #endregion
    }
}
