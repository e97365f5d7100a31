using System;
using CA.Main;
using CA.DataBase;
using ClientEngine.DataStructure;
using LoggerIF;
using ClientEngine.Controller;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// This class for Acquisizion of System Speed Dial.
    /// </summary>
    public class GetSystemSpeedDial : IBaseAcqAPICall
    {
        /// <summary>
        /// This method for making CSTA API Call to Client Engine.
        /// </summary>
        /// <remarks>
        /// Specific Parameter: None
        /// </remarks>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel("Retrieving GetSystemSpeedDial");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetSystemSpeedDial called.");
            // The list is cleared before any path runs, so no old speed dials survive whether it
            // is refilled from the cache or from the PBX.
            if (CDataBuffer.lstSystemSpeedDial != null)
            {
                CDataBuffer.lstSystemSpeedDial.Clear();
            }
            else
            {
                // The PBX's pages are added to this list as they come (CMain.Response_GetSystemSpeedDial).
                CDataBuffer.lstSystemSpeedDial = new System.Collections.Generic.List<CDataStructGetListMember.SystemSpeedDial>();
            }
            CAcqInfoFrmPBX.AcqAPIReqCase iReturnOption;
            bool boStatus;

            // Unlike the other cached steps, an empty speed dial table does not force a fetch
            // here; only the setting flag does.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CConstant.GetInstance.SYSTEM_SPEED_DIAL))
            {
                if (CDataBuffer.boIsServerMode)
                {
                    // The counter starts at 19 so that the first increment gives index 20; the
                    // server mode requests up to 1000 entries.
                    CMain.m_speedDialCounter = 19;  //speed dial starting at index 20
                    boStatus = CClientEngineClientIF.GetSystemSpeedDial(0, 1000);  //Call CSTA service
                }
                else
                {
                    // The counter starts at -1 so that the first increment gives index 0; this
                    // mode requests 50 entries.
                    CMain.m_speedDialCounter = -1;
                    boStatus = CClientEngineClientIF.GetSystemSpeedDial(0, 50);  //Call CSTA service
                }
                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boStatus);
            }
            else
            {
                // A copy of the table is passed so the cached table is left unchanged.
                CDataBuffer.lstSystemSpeedDial = CAcqInfoFrmPBX.CopyToCDataBuffer(
                    CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL.Copy()
                    , CDataBuffer.lstSystemSpeedDial);

                iReturnOption = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                // A null result falls back to the PBX fetch with the same mode-dependent counter
                // and range as the main path.
                if (CDataBuffer.lstSystemSpeedDial == null)//When CopyToCDataBuffer() return null.
                {
                    if (CDataBuffer.boIsServerMode)
                    {
                        CMain.m_speedDialCounter = 19;  //speed dial starting at index 20
                        boStatus = CClientEngineClientIF.GetSystemSpeedDial(0, 1000);  //Call CSTA service
                    }
                    else
                    {
                        CMain.m_speedDialCounter = -1;
                        boStatus = CClientEngineClientIF.GetSystemSpeedDial(0, 50);  //Call CSTA service
                    }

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
