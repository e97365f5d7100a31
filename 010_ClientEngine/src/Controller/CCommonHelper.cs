using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;
using System;

namespace ClientEngine.Controller
{
    /// <summary>
    /// Class to help process common things
    /// </summary>
    public class CCommonHelper
    {
        private static CCommonHelper m_This = null;

        public static CCommonHelper GetInstance
        {
            get
            {
                if (m_This == null)
                {
                    m_This = new CCommonHelper();
                }
                return m_This;
            }
        }

        /// <summary>
        /// Function to get universaltype of error
        /// </summary>
        /// <param name="reqResult">the request result of function</param>
        /// <param name="errInfor">detail of error</param>
        /// <returns></returns>
        public CDataStrucMain.UniversalFailureType GetUniversalFailureType(CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult errInfor)
        {
            // NotUse is returned for success, for a null error, for any non-UniversalFailure
            // error, and for any error code other than 50.
            CDataStrucMain.UniversalFailureType universalType = CDataStrucMain.UniversalFailureType.NotUse;

            try
            {
                // The null check is already covered by the "is" test, since "is" is false for
                // null.
                if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail && errInfor != null && errInfor is UniversalFailure)
                {
                    UniversalFailure uniFailure = (UniversalFailure)errInfor;

                    // Only operation error type 50 is mapped to PbxserviceNotSupported. Other
                    // codes keep NotUse.
                    if (uniFailure.OperationErrorType == 50)
                        universalType = CDataStrucMain.UniversalFailureType.PbxserviceNotSupported;
                }
            }
            catch (Exception ex)
            {
                CEngineLog.writeInfo("[CCommonHelper][GetUniversalFailureType] Exception: " + ex.Message);
            }

            return universalType;
        }

        /// <summary>
        /// Fills and logs what every answer carries. The server and the failure kind are read
        /// while the request id is still registered.
        /// </summary>
        public void SetCommonReturn(CDataStrucMain.CommonReturn resultInfo, string function, int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult errInfor)
        {
            resultInfo.reqResult = reqResult;
            resultInfo.reqId = reqID;
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.FailureType = GetUniversalFailureType(reqResult, errInfor);

            CEngineLog.writeInfo("[APIResponse][" + function + "] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][" + function + "] reqResult: " + reqResult.ToString());
        }
    }
}
