/*
 * Registers a request ID for ascId under the GetExtensionGroupMember entry, then calls
 * CClientEngGetListMember.GetExtensionGroupMember with the group number, ascId and that ID; the
 * result is true only when that call returns true. extGroupNo is declared below MakeCSTACall but
 * is a field read here like any other.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    public class SReqGetExtensionGroupMember : IBaseReqInterface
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
            bool result = false;

            // The ID is taken before the request, so a failed request still leaves it registered.
            int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetExtensionGroupMember, this.ascId);

            // Argument order is group number, ascId, request ID; extGroupNo is 0 if never
            // assigned.
            if (clientEngGetList.GetExtensionGroupMember(this.extGroupNo, this.ascId,
                                                         reqId) == true)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// ExtensionGroupの番号
        /// </summary>
        public int extGroupNo;


    }
}
