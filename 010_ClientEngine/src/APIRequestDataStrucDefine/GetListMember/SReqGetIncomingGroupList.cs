/*
 * Passes only ascId to CClientEngGetListMember.GetIncomingGroupList and returns that call's
 * boolean as success or failure.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
	public class SReqGetIncomingGroupList : IBaseReqInterface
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
			return clientEngGetList.GetIncomingGroupList(this.ascId);
		}
	}
}
