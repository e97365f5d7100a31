using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.CBaseICDGroup
{
    /// <summary>
    /// CAに対してWrapUp登録要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqSetWrapUp : IBaseReqInterface
    {
        /// <summary>
        ///  要求元(号機)の機番号
        /// </summary>
        public string orgCallNumber;
		
        /// <summary>
        /// ICDグループの機番号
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
            // Registers wrap-up for the caller in the given ICD group. SReqCancelWrapUp undoes
            // this with the same two arguments.
            CClientEngICDGroup clientEngICD = new CClientEngICDGroup();
            return clientEngICD.SetWrapUp(this.orgCallNumber, this.icdGroupDialNumber);
		}
    }
}
