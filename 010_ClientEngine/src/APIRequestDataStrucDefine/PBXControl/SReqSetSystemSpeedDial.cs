/*
 * Gathers the requester's number, the speed dial serial number, the digits, the character type and
 * the name, and hands all five in that order to CClientEngPBXControl.SetSystemSpeedDial, returning
 * its boolean as success or failure.
 */
using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.PBXControl
{
    /// <summary>
    /// CAに対してシステムスピードダイアルの登録要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqSetSystemSpeedDial : IBaseReqInterface
    {
        /// <summary>
        /// 要求元(号機)の機番号
        /// </summary>
        public string orgCallNumber;

        /// <summary>
        /// システムスピードダイアル番号
        /// </summary>
        public int serialNumber;

        /// <summary>
        /// 発着信番号
        /// </summary>
        public string registeredDigits;

        /// <summary>
        /// 文字種別
        /// </summary>
        public CDataStrucMain.CharacterType characterType;

        /// <summary>
        /// システムスピードダイアル名
        /// </summary>
        public string speedDialName;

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
            // No field is checked here: null strings, an unset serialNumber of 0 or the
            // characterType enum's default value all pass straight through, so callers must fill
            // every field before calling.
            return clientEngPBX.SetSystemSpeedDial(this.orgCallNumber, this.serialNumber, 
                                                   this.registeredDigits, this.characterType,
                                                   this.speedDialName);
        }
    }
}
