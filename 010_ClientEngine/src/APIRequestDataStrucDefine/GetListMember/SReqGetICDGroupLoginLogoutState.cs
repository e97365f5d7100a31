/*
 * Sends only an ICD group dial number to CClientEngGetListMember.GetICDGroupLoginLogoutState and
 * returns its boolean; it carries no ascId and registers no request ID, unlike several requests in
 * this namespace.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// ICDGroupのサービスエージェントの状態を取得するために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqGetICDGroupLoginLogoutState : IBaseReqInterface
    {
        /// <summary>
        /// ICDグループのダイアル番号
        /// </summary>
        public string icdGroupDialNumber;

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
            // A null or empty dial number passes through unchecked.
            return clientEngGetList.GetICDGroupLoginLogoutState(this.icdGroupDialNumber); 
        }
    }
}
