/*
 * Carries an incoming group number and ascId into CClientEngGetListMember.GetIncomingGroupMember
 * and returns that call's boolean.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
	/// <summary>
	/// 指定したIncomingGroupのメンバを取得するためのデータ構造。
	/// </summary>
	public class SReqGetIncomingGroupMember : IBaseReqInterface
	{
	
		public int ascId;
	
		/// <summary>
		/// IncomingGroupの機番号
		/// </summary>
		public int incomingGroupDevNo;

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
			return clientEngGetList.GetIncomingGroupMember(this.incomingGroupDevNo, this.ascId);
		}

	}
}
