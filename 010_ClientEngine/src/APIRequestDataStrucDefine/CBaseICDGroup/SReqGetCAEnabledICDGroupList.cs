/*
 * Passes orgCallNumber to a new CClientEngICDGroup's GetCAEnabledICDGroupList and returns that
 * call's boolean unchanged.
 */
using ClientEngine.DataStructure;
using ClientEngine.APIRequest2;

namespace ClientEngine.APIRequestDataStrucDefine.CBaseICDGroup
{
    public class SReqGetCAEnabledICDGroupList : IBaseReqInterface
    {
        /// <summary>
        /// Sole input, sent without any check.
        /// </summary>
        public string orgCallNumber;
        public bool MakeCSTACall(){
            CClientEngICDGroup clientEngICD = new CClientEngICDGroup();
            return clientEngICD.GetCAEnabledICDGroupList(this.orgCallNumber);
        }
    }
}
