/*
 * Passes startSerialNo, getNumber and tenantNo to the three-argument GetSystemSpeedDial of
 * CClientEngGetListMember and returns its boolean, where the all-tenant request calls
 * GetAllTenantSystemSpeedDial.
 */
using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    /// <summary>
    /// 任意のテナントに対してシステムスピードダイアルの登録情報を取得する要求を行うために必要な情報を格納するたデータ構造。
    /// </summary>
    public class SReqGetSystemSpeedDialWithTenant : IBaseReqInterface
    {
        public int startSerialNo;

        public int getNumber;
        
        /// <summary>
        /// テナント番号
        /// </summary>
        public int tenantNo;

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
            // All three ints go through in field order, unchecked, and are 0 if never assigned.
            return clientEngGetList.GetSystemSpeedDial(this.startSerialNo, this.getNumber, this.tenantNo);
        }
    }
}
