using ClientEngine.DataStructure;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// One step of the PBX data acquisition run by CAcqInfoFrmPBX. MakeAcqCSTACall sends the
    /// step's request (CSTA_OK: wait for the reply, CSTA_NG: the request failed, NextAPI: nothing
    /// to wait for, go on); PBXDataReply judges a reply for steps that need several replies.
    /// </summary>
    public interface IBaseAcqAPICall
    {
        CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall();

        CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(CDataStrucMain.RequestCommonResult rtnResult, object rtnData);
    }
}
