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
    /// This class for Acquisizion of Get Incoming Group List.
    /// </summary>
    public class GetIncomingGroupList : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// No Specific Parameter.
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            //Register trunk in extenion DeviceMonitoringManagementDB for updating extension forward status automacially
            if (CDataBuffer.lstGetTrunkGroupMember != null)
            {
                // This registers the trunk members from the previous step, whether they came from
                // the cache or from the PBX.
                CClientEngineClientIF.RegisterDeviceExtension(CDataBuffer.lstGetTrunkGroupMember, CDataStrucServerInfor.serverType.ownServer);
            }

            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetIncomingGroupList");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetIncomingGroupList called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;

            // This list is always fetched from the PBX; no cached table is consulted.
            bool boStatus = CClientEngineClientIF.GetIncomingGroupList();  //Call CSTA service
            iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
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
