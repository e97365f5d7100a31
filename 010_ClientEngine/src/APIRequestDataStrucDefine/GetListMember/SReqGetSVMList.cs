/*
 * Registers a request ID for ascId under the GetSVMList function entry with CRequestIdController,
 * then calls CClientEngGetListMember.GetSVMList with ascId and that ID. The result is true only
 * when that call returns true, and the ID registered beforehand stays in place even on failure.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// 内蔵蓄積の登録情報を取得要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqGetSVMList : IBaseReqInterface
    {
        /// <summary>
        /// Plugin管理番号
        /// </summary>
        public int ascId;

        /// <summary>
        /// 要求を行うAPIを実行する。
        /// </summary>
        /// <returns>
        /// true・・・要求成功
        /// false・・・要求失敗
        /// </returns>
        public bool MakeCSTACall()
        {
            //CClientEngGetListMemberのインスタンス化
            CClientEngGetListMember clientEngGetList = new CClientEngGetListMember();
            // Default answer; only a true return from the list request changes it.
            bool result = false;

            //リクエストIDを発行する
            int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetSVMList, this.ascId);

            //CClientEngGetListMember.MKFのGetSVMList要求を行う
            if(clientEngGetList.GetSVMList(this.ascId, reqId) == true)
            {
                result = true;
            }
            return result;
        }
    }
}
