/*
 * Carries the requester's number and the ICD group number into CClientEngICDGroup.ICDGroupLogout
 * and returns that call's boolean unchanged.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.CBaseICDGroup
{
    /// <summary>
    /// CAに対してエージェントのログアウト要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqICDGroupLogout : IBaseReqInterface
    {
        /// <summary>
        /// 要求元(号機)の機番号
        /// </summary>
        public string orgCallNumber;

        /// <summary>
        /// ICDグループの機番号
        /// </summary>
        public string icdGroupDialNumber;

        /// <summary>
        /// A new CClientEngICDGroup is built on each call, and both fields go through unchecked in
        /// declaration order, so both must be set beforehand.
        /// </summary>
        public bool MakeCSTACall()
        {
            CClientEngICDGroup clientEngICD = new CClientEngICDGroup();
            return clientEngICD.ICDGroupLogout(this.orgCallNumber, this.icdGroupDialNumber);
        } 
    }
}
