using System;
using CA.Main;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using CA.DataBase;
using LoggerIF;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of Get Extension Group Member.
    /// </summary>
    public class GetExtensionGroupMember : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetExtensionGroupMember");
            CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExtensionGroupMember called.");
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // Members are fetched again if the member table, the voicemail member table or the
            // group list is stale or empty, because cached members are only reused when all three
            // are current.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.EXTENSION_GROUP_MEMBER)
                || CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Rows.Count <= 0
                || CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.VM_GROUP_MEMBER)
                || CDB_SETTING.CA_DTBL.DTBL_VMGROUPMEMBER.Rows.Count <= 0
                || CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.EXTENSION_GROUP)
                || CDB_SETTING.CA_DTBL.DTBL_EXTGROUPLIST.Rows.Count <= 0)
            {
                // -1 is passed as the group argument in place of a single group number.
                boStatus = CClientEngineClientIF.GetExtensionGroupMember(-1);  //Call CSTA service
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                // The extension numbers are collected into this list by reference but are not used
                // further here.
                System.Collections.ArrayList alExtNumber = new System.Collections.ArrayList();
                // The converted dictionary is also what the feature-list step registers for
                // monitoring, so it must be set before that step runs.
                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary = CDataBuffer.ConvertExtensionGroupMemberDataTableToDictionary(CDB_SETTING.CA_DTBL.DTBL_EXTGROUPMEMBER.Copy(), ref alExtNumber);
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null dictionary means the cached rows could not be converted, so the members
                // are fetched from the PBX instead.
                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null)//When ConvertExtensionGroupMemberDataTableToDictionary() return null.
                {
                    boStatus = CClientEngineClientIF.GetExtensionGroupMember(-1);  //Call CSTA service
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
