/*
 * Carries a broadcast group number and ascId into CClientEngGetListMember.GetBroadcastGroupMember
 * and returns that call's boolean.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// 要求を行うために必要な情報を格納する SReqGetBroadcastGroupMember
    /// </summary>
    public class SReqGetBroadcastGroupMember : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// Broadcastグループの機番号
        /// </summary>
        public int broadcastGroupNo;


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
            // The group number goes first and ascId second, the reverse of the field order; both
            // int fields are 0 if never assigned and are sent without a range check.
            return clientEngGetList.GetBroadcastGroupMember(this.broadcastGroupNo, this.ascId);
        }

    }
}
