/*
 * Carries a device number and ascId into CClientEngGetListMember.GetAbsentMessage and returns that
 * call's boolean as the request's result.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    public class SReqGetAbsentMessage : IBaseReqInterface
    {
        /// <summary>
        /// Defaults to 0 if never assigned.
        /// </summary>
        public int ascId;

        /// <summary>
        /// 欠席メッセージを取得したいデバイスの機番号
        /// </summary>
        public string devCallNumber;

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
            // The device number is the first argument and ascId the second, the reverse of the
            // field order.
            return clientEngGetList.GetAbsentMessage(this.devCallNumber, this.ascId);
        }
    }
}
