/*
 * Sends only the ICD group number to CClientEngICDGroup.StopMonitorICDGroup and returns its
 * boolean; unlike the login and logout requests, no requester number is carried.
 */
using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.CBaseICDGroup
{
    /// <summary>
    /// CAに対してICDグループのモニターを終了する要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqStopMonitorICDGroup : IBaseReqInterface
    {
        /// <summary>
        ///  ICDグループの機番号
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
            CClientEngICDGroup clientEngICD = new CClientEngICDGroup();
            // icdGroupDialNumber goes through with no null or empty check, so it must be assigned
            // before MakeCSTACall.
            return clientEngICD.StopMonitorICDGroup(this.icdGroupDialNumber);
		}
    }
}
