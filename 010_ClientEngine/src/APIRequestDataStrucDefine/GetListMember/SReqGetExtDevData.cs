/*
 * Carries a device number and ascId into CClientEngGetListMember.GetExtDevData and returns that
 * call's boolean as the request's result; unlike some list requests, it registers no request ID
 * itself.
 */
using ClientEngine.APIRequest2;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// 内線の優先度情報を取得するための要求を行う情報を格納したデータ構造。
    /// </summary>
    public class SReqGetExtDevData : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// 対象となる優先度情報を取得したいデバイスの機番号を格納する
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
            // The device number is the first argument and ascId the second.
            return clientEngGetList.GetExtDevData(this.orgCallNumber, this.ascId);
        }

    }
}
