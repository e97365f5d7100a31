using ClientEngine.APIRequest2;
using ClientEngine.DataStructure;

namespace ClientEngine.APIRequestDataStrucDefine.PBXControl
{

    /// <summary>
    /// CAに対して転送要求、DND要求を行うために必要な情報を格納するデータ構造。
    /// </summary>
    public class SReqSetFwdDnd : IBaseReqInterface
    {
        ///<summary>
        /// 要求元(号機)の機番号
        ///</summary>
        public string orgCallNumber;

        ///<summary> 
        /// 内線通話の転送方法を指定する列挙型expressMode
        ///</summary> 
        public CDataStrucMain.IntFwdDNDType intFwdType;

        ///<summary>
        /// 内線通話の転送先の機番号、もしくは機番号と話中転送の場合はWhen Busy転送先の機番号を"/"で区切って指定した文字列
        ///</summary>
        public string intFwdDiallingNumber;

        ///<summary>
        /// 内線通話に対して新たに指定した転送方法（intFwdType）を有効にするならtrue。
        /// 無効にするならfalse。
        ///</summary>
        public bool intActivateFwd;

        ///<summary>
        /// 外線通話の転送方法を指定する列挙型expressMode
        ///</summary> 
        public CDataStrucMain.ExtFwdDNDType extFwdType;

        ///<summary>
        /// 外線通話の転送先の機番号、もしくは機番号と話中転送の場合はWhen Busy転送先の機番号を/区切りで指定した文字列
        ///</summary>
        public string extFwdDiallingNumber;

        ///<summary>
        /// 外線通話に対して新たに指定した転送方法（extFwdType）を有効にするならtrue。無効にするならfalse。
        ///</summary>
        public bool extActivateFwd;

        ///<summary>
        /// 要求を行うAPIを実行する。
        /// </summary>
        /// <returns>
        /// true・・・要求成功
        /// false・・・要求失敗
        /// </returns>
        public bool MakeCSTACall()
        {
            //CClientEngPBXControlを作成し、
            CClientEngPBXControl clientEngPBX = new CClientEngPBXControl();

            //CClientEngPBXControlのSetFwdDndメソッドを呼び出す。その結果を戻り値とする。
            return clientEngPBX.SetFwdDnd(this.orgCallNumber,
                                          this.intFwdType, 
                                          this.intFwdDiallingNumber, 
                                          this.intActivateFwd,
                                          this.extFwdType, 
                                          this.extFwdDiallingNumber, 
                                          this.extActivateFwd);
        }
    }
}
