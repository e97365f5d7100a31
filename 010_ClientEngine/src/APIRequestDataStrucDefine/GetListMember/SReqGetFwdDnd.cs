/*
 * Carries a device number and ascId into CClientEngGetListMember.GetFwdDnd and returns that call's
 * boolean as the request's result.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    public class SReqGetFwdDnd : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// 転送情報を取得したいデバイスの機番号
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
            return clientEngGetList.GetFwdDnd(this.devCallNumber, this.ascId);
        }


    }
}
