/*
 * Registers a request ID for ascId under the GetDoorphoneGroupList function entry with
 * CRequestIdController, then calls CClientEngGetListMember.GetDoorphoneList with ascId and that
 * ID, returning true only when that call returns true.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    public class SReqGetDoorphoneList : IBaseReqInterface
    {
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
            CClientEngGetListMember clientEngGetList = new CClientEngGetListMember();
            // Stays false unless GetDoorphoneList reports success.
            bool result = false;

            //リクエストIDを発行する
            int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetDoorphoneGroupList, this.ascId);

            // The ID is registered before this call, so it remains registered even when the call
            // returns false.
            if (clientEngGetList.GetDoorphoneList(this.ascId, reqId) == true)
            {
                result = true;
            }
            return result;
        }
    }
}
