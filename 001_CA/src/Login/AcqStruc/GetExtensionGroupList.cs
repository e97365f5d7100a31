using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CA.DataBase;
using CA.Main;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Get Extension Group List.
    /// </summary>
    public class GetExtensionGroupList : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// No Specific Parameter.
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExtensionGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExtensionGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // A fresh fetch is made when the setting flag asks for it or when the cached table is
            // empty; an empty table is never treated as a valid cache.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.EXTENSION_GROUP)
                || CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count <= 0)
            {
                // The reply data arrives later through the Client Engine; this only reports
                // whether the request was accepted.
                boStatus = CClientEngineClientIF.GetExtensionGropList();  //Call CSTA service
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                // A copy of the table is passed so the conversion does not touch the cached table
                // itself.
                CDataBuffer.lstGetExtensionGroupList = CAcqInfoFrmPBX.CopyToCDataBuffer(
                    CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Copy()
                    , CDataBuffer.lstGetExtensionGroupList);
                // With cached data in place no request is pending, so the sequence moves straight
                // to the next step.
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null result means the cached rows could not be converted, so the fetch falls
                // back to the PBX.
                if (CDataBuffer.lstGetExtensionGroupList == null)//When CopyToCDataBuffer() return null.
                {
                    boStatus = CClientEngineClientIF.GetExtensionGropList();  //Call CSTA service
                    iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
                }
            }

            return iReturnOption;
        }

        /// <summary>
        /// This method for checking API Return value and Post API process.
        /// </summary>
        /// <remarks>
        /// <para>This method call after Client Engine send API back to Login Form.</para>
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(
            CDataStrucMain.RequestCommonResult rtnResult, object rtnData
       )
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
