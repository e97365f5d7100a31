/*
 * Holds the requesting unit's number and, when MakeCSTACall runs, hands it to a new
 * CClientEngICDGroup's GetAgentLoginStatus, returning that call's boolean as the request's success
 * or failure.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.CBaseICDGroup
{
    /// <summary>
    /// CAに対して任意のICDグループのログイン状態を取得するAPIを呼ぶために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqGetAgentLoginStatus : IBaseReqInterface
    {
        ///<summary>
        /// 要求元(号機)の機番号
        ///</summary>
        public string orgCallNumber;        
        
        /// <summary>
        /// 要求を行うAPIを実行する。
        /// </summary>
        /// <returns>
        /// true・・・要求成功
        /// false・・・要求失敗
        /// </returns>
        public bool MakeCSTACall()
        {
            //CTI-Linkに対して状態を取得するAPIを呼んでいる
            CClientEngICDGroup clientEngICD = new CClientEngICDGroup();
            // orgCallNumber is passed with no check, so a null or empty value goes straight to
            // GetAgentLoginStatus; a fresh CClientEngICDGroup is created on every call.
            return clientEngICD.GetAgentLoginStatus(this.orgCallNumber);
        }
    }
}
