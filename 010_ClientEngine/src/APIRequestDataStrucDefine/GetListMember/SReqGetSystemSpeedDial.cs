/*
 * Passes startSerialNo and getNumber to CClientEngGetListMember.GetSystemSpeedDial and returns
 * that call's boolean.
 */
using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.GetListMember
{
    public class SReqGetSystemSpeedDial : IBaseReqInterface
    {
        public int startSerialNo;
        /// <summary>
        /// Both ints are 0 if never assigned and go through in field order with no range check.
        /// </summary>
        public int getNumber;
        
        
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
            return clientEngGetList.GetSystemSpeedDial(this.startSerialNo, this.getNumber);
        }
    }
}
