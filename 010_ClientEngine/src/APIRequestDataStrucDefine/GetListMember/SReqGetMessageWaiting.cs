/*
 * Carries a device number and ascId into CClientEngGetListMember.GetMessageWaiting and returns
 * that call's boolean; no request ID is registered here.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// 外線MW状態の取得を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqGetMessageWaiting : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// MW状態を取得したいデバイスの機番号を格納する
        /// </summary>
        public string orgCallNumber;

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
            return clientEngGetList.GetMessageWaiting(this.orgCallNumber, this.ascId);
        }
    }
}
