using System;
using System.Collections.Generic;
using CA.Main;
using CA.DataBase;
using LoggerIF;
using ClientEngine.DataStructure;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Feature List.
    /// </summary>
    public class GetFeatureList : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// No Specific Parameter.
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            //Register extenion in extensionDeviceMonitoringManagementDB for updating extension forward status automacially
            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
            {
                // This registers the extension group members from the previous step, whether they
                // came from the cache or from the PBX; when the dictionary is null, no extension
                // is registered.
                CClientEngineClientIF.RegisterDeviceExtension(GlobalData.CAcqInfo.ExtensionGroupMemberDictionary, CDataStrucServerInfor.serverType.ownServer);
            }

            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetFeatureList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetFeatureList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // The feature list is reused from the cache only when no fresh fetch is required and
            // the cached table has rows.
            if (
                CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.FEATURE_LIST)
                || CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Rows.Count <= 0
                )
            {
                boStatus = CClientEngineClientIF.GetFeatureList();  //Call CSTA service
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                // A copy of the table is passed so the conversion leaves the cached table
                // unchanged.
                CDataBuffer.lstFeatureList = CAcqInfoFrmPBX.CopyToCDataBuffer(
                    CDB_SETTING.CA_DTBL.DTBL_FEATURELIST.Copy()
                    , CDataBuffer.lstFeatureList);
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null result means the cached rows could not be converted, so the list is
                // requested from the PBX.
                if (CDataBuffer.lstFeatureList == null)//When CopyToCDataBuffer() return null.
                {
                    boStatus = CClientEngineClientIF.GetFeatureList();  //Call CSTA service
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
