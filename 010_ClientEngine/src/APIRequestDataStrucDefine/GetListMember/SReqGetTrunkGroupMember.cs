/*
 * Carries a trunk group number and ascId into CClientEngGetListMember.GetTrunkGroupMember and
 * returns that call's boolean.
 */
using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
	/// <summary>
	/// グループ情報取得要求に必要な情報を格納するデータ構造。
	/// </summary>
	public class SReqGetTrunkGroupMember : IBaseReqInterface
	{
		public int ascId;
		/// <summary>
		/// トランクグループの番号
		/// </summary>
		public int trunkGroupNo;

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
			// The group number goes first and ascId second; both int fields are 0 if never
			// assigned.
			return clientEngGetList.GetTrunkGroupMember(this.trunkGroupNo, this.ascId);
		}
	}
}
