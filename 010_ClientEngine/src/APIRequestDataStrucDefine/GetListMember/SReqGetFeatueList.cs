/*
 * Registers a request ID for ascId under the GetFeatureList entry, then passes ascId and that ID
 * to CClientEngGetListMember.GetFeatureList and returns its boolean directly.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
	public class SReqGetFeatueList : IBaseReqInterface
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
            //リクエストIDを発行する
            int reqId = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetFeatureList, this.ascId);
            // The client object is created after registration, so the ID is already registered
            // even if the call fails.
            CClientEngGetListMember clientEngGetList = new CClientEngGetListMember();
            return clientEngGetList.GetFeatureList(this.ascId, reqId);
		}
	}
}
