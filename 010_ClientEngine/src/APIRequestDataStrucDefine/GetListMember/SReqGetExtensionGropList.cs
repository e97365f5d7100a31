/*
 * Passes only ascId to CClientEngGetListMember.GetExtensionGropList and returns that call's
 * boolean as success or failure.
 */
using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
	/// <summary>
	/// 内線グループの一覧を取得するためのデータ構造
	/// </summary>
	public class SReqGetExtensionGropList : IBaseReqInterface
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
			// ascId is 0 if never assigned and is sent unchecked.
			return clientEngGetList.GetExtensionGropList(this.ascId);
		}
	}
}
