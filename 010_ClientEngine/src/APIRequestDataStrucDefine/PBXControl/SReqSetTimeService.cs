using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.PBXControl
{
    /// <summary>
    /// CAに対してタイムサービスの設定要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqSetTimeService : IBaseReqInterface
    {
        /// <summary>
        /// テナント番号
        /// </summary>
        public int tenantNo;

        /// <summary>
        /// 時刻設定を行う方式
        /// </summary>
        public CDataStrucMain.TimeServiceMode mode;

        /// <summary>
        /// 要求を行うAPIを実行する。
        /// </summary>
        /// <returns>
        /// true・・・要求成功
        /// false・・・要求失敗
        /// </returns>
        public bool MakeCSTACall()
        {
            CClientEngPBXControl clientEngPBX = new CClientEngPBXControl();
            // Only the tenant number and the mode go out. This request carries no caller number,
            // so it names no device.
            return clientEngPBX.SetTimeService(this.tenantNo, this.mode);
        }
    }
}
