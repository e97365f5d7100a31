/*
 * Wraps each PBX control request of the KXCstaAPI library in a method that returns true when the
 * library accepted the request. Most methods follow one sequence. They register a function ID in
 * CRequestIdController for the matching APIFunctonList entry, call the library with that ID and
 * write a request log line. On any error code other than NoError they remove the ID again, so no
 * registration stays behind for a rejected call. GetCALoginState, GetTimeService and
 * StartCAMonitor instead fill an SReq object, put it on the CAPIReqController queue and return
 * true at once. The last function ID and error code sit in two instance fields that every call
 * overwrites.
 */
using ClientEngine.Controller;

namespace ClientEngine.APIRequest
{
	/// <summary>
	/// The request classes in PBXControl.cs create a fresh instance for each request, so the two
	/// fields below only describe the call just made on that instance.
	/// </summary>
	internal class CClientEngPBXControl
	{
		/// <summary>
		/// Function ID registered by the most recent call; it is handed to the library and removed
		/// from CRequestIdController again when that call fails.
		/// </summary>
		private int m_FuncID;                          
		/// <summary>
		/// Result of the most recent library call; only NoError counts as success.
		/// </summary>
		private KXCstaAPI.ErrorCode m_ERR;

        /// <summary>
        /// Logs in to the PBX selected by ascId. appTitle is cast to the library's own AppTitle
        /// enum by numeric value, so both enums must keep matching values. iConKind defaults to 0
        /// and is passed through and logged.
        /// </summary>
        public bool LogIn(string orgCallNumber, string password, 
            ClientEngine.DataStructure.CDataStrucMain.AppTitle appTitle, string ipAddress, int port, int ascId, int iConKind = 0)
        {
            // The ID is registered under the CALogin entry together with ascId before the library
            // call, because that call takes the ID as an argument.
            m_FuncID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.CALogin, ascId);

            m_ERR = KXCstaAPI.KXCstaAPILibrary.CALogin(orgCallNumber, password, 
                (KXCstaAPI.KXCstaAPILibrary.AppTitle)appTitle, ipAddress, port, iConKind, m_FuncID);
            
            // The password is written to the log as **** so it never reaches the log file; the
            // other arguments are logged as given.
            CClientEngineLogFileController.APIRequestLog("LogIn",m_FuncID.ToString(),m_ERR.ToString(), 
                orgCallNumber, "****", appTitle.ToString(), ipAddress, port.ToString(), iConKind.ToString());

            // PBX mode is switched on before the result is checked, so it is set even when the
            // login call returns an error.
            CClientEngineDataBuffer.GetInstance.IsPBXMode = true;
		
			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				// The library rejected the call, so the registration made above is undone.
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}


        #region 複数PBXMonitor対応

        /// <summary>
        /// Does not call the library itself: it queues an SReqGetCALoginState carrying the number
        /// and ascId and always returns true, so true only means the request was queued. The queued
        /// object registers its own function ID under GetCALoginState when it runs.
        /// </summary>
        public bool GetCALoginState(string orgCallNumber, int ascId)
        {
            APIRequestDataStrucDefine.PBXControl.SReqGetCALoginState reqinfo = new APIRequestDataStrucDefine.PBXControl.SReqGetCALoginState();
            reqinfo.orgCallNumber = orgCallNumber;
            reqinfo.ascId = ascId;
            CAPIReqController.GetInstance.RegisterAPIQueue(reqinfo);
            return true;
        }

        /// <summary>
        /// Same register, call, log and roll-back sequence as LogIn, with the ID registered under
        /// GetSystemID for ascId and ascId also passed to the library. The log line holds only the
        /// ID and error code.
        /// </summary>
        public bool GetSystemID(int ascId)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetSystemID, ascId);
            
            m_ERR = KXCstaAPI.KXCstaAPILibrary.GetSystemID(m_FuncID, ascId);
          
            CClientEngineLogFileController.APIRequestLog("GetSystemID",m_FuncID.ToString(),m_ERR.ToString());
		
			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}
        #endregion	

		/// <summary>
		/// Registers its ID without an ascId, unlike the multi-PBX methods, and passes only the ID
		/// to the library.
		/// </summary>
		public bool GetSystemInformation()
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetSystemInformation);

			m_ERR = KXCstaAPI.KXCstaAPILibrary.GetSystemInformation(m_FuncID);
			
			CClientEngineLogFileController.APIRequestLog("GetSystemInformation",m_FuncID.ToString(),m_ERR.ToString());
		
			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

        #region 複数PBXMonitor対応

        /// <summary>
        /// Queues an SReqGetTimeService holding tenantNo and ascId and always returns true, without
        /// waiting for the request to be sent.
        /// </summary>
        public bool GetTimeService(int tenantNo, int ascId)
        {
            APIRequestDataStrucDefine.PBXControl.SReqGetTimeService reqinfo = new APIRequestDataStrucDefine.PBXControl.SReqGetTimeService();
            reqinfo.ascId = ascId;
            reqinfo.tenantNo = tenantNo;
            CAPIReqController.GetInstance.RegisterAPIQueue(reqinfo);
            return true;
        }

        /// <summary>
        /// Queues an SReqStartCAMonitor with only the number filled in, so the request's ascId
        /// keeps the int default of 0. It always returns true.
        /// </summary>
        public bool StartCAMonitor(string orgCallNumber)
        {
            APIRequestDataStrucDefine.PBXControl.SReqStartCAMonitor reqinfo = new APIRequestDataStrucDefine.PBXControl.SReqStartCAMonitor();
            reqinfo.orgCallNumber = orgCallNumber;
            CAPIReqController.GetInstance.RegisterAPIQueue(reqinfo);
            return true;
        }
        #endregion
		/// <summary>
		/// Registers under StartMonitor without an ascId and logs the number being monitored.
		/// </summary>
		public bool StartMonitor(string orgCallNumber)
		{
            m_FuncID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.StartMonitor);
            m_ERR = KXCstaAPI.KXCstaAPILibrary.StartMonitor(orgCallNumber, m_FuncID);
            CClientEngineLogFileController.APIRequestLog("StartMonitor",m_FuncID.ToString(),m_ERR.ToString(), orgCallNumber);
			
			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

        #region 複数PBXMonitor対応

        /// <summary>
        /// Logs out from the PBX selected by ascId, which is used both for the registration and for
        /// the library call.
        /// </summary>
        public bool CALogout(int ascId)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.CALogout, ascId);

            m_ERR = KXCstaAPI.KXCstaAPILibrary.CALogout(m_FuncID, ascId);
			
			CClientEngineLogFileController.APIRequestLog("CALogout",m_FuncID.ToString(),m_ERR.ToString());
		
			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
                // Only after the library accepts the logout is the PBX monitor list for this ascId
                // cleared. On failure the list is left as it was and the ID is removed instead.
                PBXExtensionNumberCollector.GetInstance.ClearPBXMonitorList(ascId);
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}
        #endregion

		/// <summary>
		/// Sends a new IP address and port for orgCallNumber; the ID is registered without an
		/// ascId.
		/// </summary>
		public bool SetCAIPAddress(string orgCallNumber, string ipAddress, int port)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAIPAddress);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.SetCAIPAddress(orgCallNumber, 
				ipAddress, port, m_FuncID);

			CClientEngineLogFileController.APIRequestLog("SetCAIPAddress",m_FuncID.ToString(),m_ERR.ToString(), 
				orgCallNumber, ipAddress, port.ToString());

			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

		/// <summary>
		/// Requests the supervisor report for icdGroupDialNumber, which is also written to the log.
		/// </summary>
		public bool GetSupervisorReport(string icdGroupDialNumber)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetSupervisorReport);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.GetSupervisorReport(
				icdGroupDialNumber, m_FuncID);

			CClientEngineLogFileController.APIRequestLog("GetSupervisorReport",m_FuncID.ToString(),m_ERR.ToString(),icdGroupDialNumber);
			
			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

		/// <summary>
		/// Both the old and the new password are logged as **** so neither reaches the log file.
		/// </summary>
		public bool ChangeLoginPassword(string orgCallNumber, string oldPassword, string newPassword)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.ChangeLoginPassword);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.ChangeLoginPassword(
				orgCallNumber, oldPassword, newPassword, m_FuncID);
			
			CClientEngineLogFileController.APIRequestLog("ChangeLoginPassword",m_FuncID.ToString(),m_ERR.ToString(), 
				orgCallNumber, "****", "****");

			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

		/// <summary>
		/// The internal and external forward types are cast to the library enums by value. Each
		/// side carries its own dialling number and activate flag, and all seven arguments are
		/// logged.
		/// </summary>
		public bool SetFwdDnd(string orgCallNumber, 
			ClientEngine.DataStructure.CDataStrucMain.IntFwdDNDType intFwdType, 
			string intFwdDiallingNumber, bool intActivateFwd, 
			ClientEngine.DataStructure.CDataStrucMain.ExtFwdDNDType extFwdType, 
			string extFwdDiallingNumber, bool extActivateFwd)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetFwdDnd);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.SetFwdDnd(
				orgCallNumber, (KXCstaAPI.KXCstaAPILibrary.IntFwdDNDType)intFwdType, 
				intFwdDiallingNumber, intActivateFwd, 
				(KXCstaAPI.KXCstaAPILibrary.ExtFwdDNDType)extFwdType, 
				extFwdDiallingNumber, extActivateFwd, m_FuncID);

			CClientEngineLogFileController.APIRequestLog("SetFwdDnd",m_FuncID.ToString(),m_ERR.ToString(),
				orgCallNumber, intFwdType.ToString(), intFwdDiallingNumber, intActivateFwd.ToString(),
				extFwdType.ToString(), extFwdDiallingNumber, extActivateFwd.ToString());

			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

		/// <summary>
		/// characterType is cast to the library's CharacterType by value. serialNumber, the digits
		/// and the name are passed and logged unchanged.
		/// </summary>
		public bool SetSystemSpeedDial(string orgCallNumber, int serialNumber, 
			string registeredDigits, ClientEngine.DataStructure.CDataStrucMain.CharacterType characterType, 
			string speedDialName)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetSystemSpeedDial);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.SetSystemSpeedDial(
				orgCallNumber, serialNumber, registeredDigits, 
				(KXCstaAPI.KXCstaAPILibrary.CharacterType)characterType, 
				speedDialName, m_FuncID);

			CClientEngineLogFileController.APIRequestLog("SetSystemSpeedDial",m_FuncID.ToString(),m_ERR.ToString(),
				orgCallNumber, serialNumber.ToString(), registeredDigits, characterType.ToString(), speedDialName);

			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

		/// <summary>
		/// mode is cast to the library's TimeServiceMode by value; tenantNo goes through as is.
		/// </summary>
		public bool SetTimeService(int tenantNo, ClientEngine.DataStructure.CDataStrucMain.TimeServiceMode mode)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
				ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetTimeService);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.SetTimeService(
				tenantNo, (KXCstaAPI.KXCstaAPILibrary.TimeServiceMode)mode, m_FuncID);
			
			CClientEngineLogFileController.APIRequestLog("SetTimeService",m_FuncID.ToString(),m_ERR.ToString(),
				tenantNo.ToString(), mode.ToString());

			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

		/// <summary>
		/// Queries targetCallNo on the PBX selected by ascId; ascId is used for both the
		/// registration and the library call.
		/// </summary>
		public bool GetCAIPAddress(string targetCallNo, int ascId)
		{
			m_FuncID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAIPAddress, ascId);
			m_ERR = KXCstaAPI.KXCstaAPILibrary.GetCAIPAddress(targetCallNo, m_FuncID, ascId);
			
			CClientEngineLogFileController.APIRequestLog("GetCAIPAddress",m_FuncID.ToString(),m_ERR.ToString(), targetCallNo);

			if(m_ERR == KXCstaAPI.ErrorCode.NoError)
			{
				return true;
			}
			else
			{
				CRequestIdController.RemoveFunctionID(m_FuncID);
				return false;
			}
		}

        #region 複数PBX子機対応
        /// <summary>
        /// Calls the library's GetCALoginState directly, unlike the queued GetCALoginState above,
        /// so its result reflects the library's error code. The ID is recorded under
        /// GetCALoginStateForBasicModeChat rather than GetCALoginState.
        /// </summary>
        public bool GetCALoginStateForBasicModeChat(string orgCallNumber, int ascId)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(
                ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCALoginStateForBasicModeChat, ascId);
            m_ERR = KXCstaAPI.KXCstaAPILibrary.GetCALoginState(orgCallNumber, m_FuncID, ascId);

            CClientEngineLogFileController.APIRequestLog("GetCALoginStateForBasicModeChat", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber);

            if (m_ERR == KXCstaAPI.ErrorCode.NoError)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }
        #endregion
    }
}
