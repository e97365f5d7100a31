/*
 * Carries a VM group dial number and ascId into CClientEngGetListMember.GetVMGroupMember and
 * returns that call's boolean.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// 指定したVMGroupのメンバを取得するためのデータ構造。
    /// </summary>
    public class SReqGetVMGroupMember : IBaseReqInterface
    {
        public int ascId;

        /// <summary>
        /// VMグループのダイアル番号
        /// </summary>
        public string vmGroupDialNo;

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
            // Unlike the trunk and incoming group member requests, the group is identified by a
            // string, so a null value is sent unchecked; ascId comes second.
            return clientEngGetList.GetVMGroupMember(this.vmGroupDialNo, this.ascId);
        }

    }
}
