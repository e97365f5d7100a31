/*
 * Carries a target number and ascId into CClientEngPBXControl.GetCAIPAddress and returns that
 * call's boolean as the request's result.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;
using ClientEngine.Controller;

namespace ClientEngine.APIRequestDataStrucDefine.PBXControl
{
	public class SReqGetCAIPAddress : IBaseReqInterface
    {
		/// <summary>
		/// 調査したいCA-IPの機番号
		/// </summary>
		public string targetCallNo;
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
			CClientEngPBXControl clientEngPBX = new CClientEngPBXControl();
			// The target number goes first and ascId second, with neither checked before the call.
			return clientEngPBX.GetCAIPAddress(this.targetCallNo, this.ascId);
		}
	}
}
