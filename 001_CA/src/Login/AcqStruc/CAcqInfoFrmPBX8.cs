/*
 * Each class here is one step of an acquisition sequence that loads PBX data into the shared
 * CA.Main.CDataBuffer fields. In each step, MakeAcqCSTACall updates the progress label and writes
 * a log line. It then either sends one or more ClientEngine requests, or serves the data from the
 * local settings tables, or returns NextAPI to skip the step. Where a request is sent, its boolean
 * outcome goes through CAcqInfoFrmPBX.AcqAPIReqCaseConverter, and that result is what the step
 * returns. The speed-dial step is the most involved: it fills eight per-tenant lists and merges
 * them into one combined list. In every class PBXDataReply throws, so replies cannot be routed to
 * these objects.
 */
using System.Collections.Generic;


using System;
using System.Text;

namespace CA.Login.AcqStruc
{
    /// <summary>
    /// Speed-dial step for up to eight tenants. Tenants that need no fresh acquisition are rebuilt
    /// from the DTBL_SPEEDDIAL_TENANTn tables. The rest are requested from the PBX. Finished tenant
    /// lists are appended to CDataBuffer.g_lstAllTenantSpeedDial.
    /// </summary>
    public class GetAllTenantSpeedDial : IBaseAcqAPICall
    {
        /// <summary>
        /// Upper bound of the tenant loops. It matches the eight cases in LoadSpeedDialFromDB and
        /// StoreTenantSDIntoMainTenantSD. Raising it also needs new cases there, because a tenant
        /// number without a case matches nothing and is silently ignored.
        /// </summary>
        public const int MAX_NCP_SPEEDDIAL = 8;
        /// <summary>
        /// Passed with a leading 0 as the first two arguments of GetSystemSpeedDial in the
        /// per-tenant request below.
        /// </summary>
        public const int GETSPEEDDIALNUMBER = 50;

        /// <summary>
        /// Takes one of two paths. In server mode, all eight tenants are settled in one pass and a
        /// single batched request is sent. Otherwise, tenants up to the next one still to fetch are
        /// loaded locally and that one tenant is requested, or NextAPI is returned once the number
        /// has passed eight.
        /// </summary>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetAllTenantSpeedDial");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllTenantSpeedDial called.");
            // Runs before either branch adds anything. StoreTenantSDIntoMainTenantSD only appends
            // with AddRange and never removes entries, so the state of the combined list has to be
            // settled before the loops below.
            CA.Main.CDataBuffer.ClearAllTenantSpeedDialMemory();

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;

            // Each tenant from 1 to 8 is checked. A tenant that needs no acquisition is loaded
            // from its table and merged into the combined list at once. A tenant that does need it
            // is added to the request string. Example: if only tenants 3 and 5 need acquisition,
            // the other six are merged from the database in tenant order and the builder ends up
            // as "3,5,".
            if (CA.Main.CDataBuffer.boIsServerMode)
            {
                StringBuilder builder = new StringBuilder();
                for (int i = 1; i <= MAX_NCP_SPEEDDIAL; i++)
                {
                    if (!CAcqInfoFrmPBX.IsTenantSpeedDialAcqRequire(i))
                    {
                        //Call the DB
                        LoadSpeedDialFromDB(i);
                        //Store the SD in the main tenant
                        StoreTenantSDIntoMainTenantSD(i);
                    }
                    else
                    {
                        // Every number is followed by a comma, so the string always ends in a
                        // trailing comma unless it is empty.
                        builder.Append(i);
                        builder.Append(",");
                    }
                }

                // The batched request is sent even when no tenant needed acquisition, in which
                // case the argument is an empty string.
                bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetAllTenantSystemSpeedDial(builder.ToString());
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

                return rtn;
            }

            //Get the next speed dial number to get
            int iNextSpeedDialNumber = CAcqInfoFrmPBX.GetNextSpeedDialNumber(1);
            // Every tenant numbered below the returned value is rebuilt from its table. A return
            // of 1 loads nothing. A return of 4 reloads tenants 1 to 3.
            for(int j = 1; j < iNextSpeedDialNumber; j++)
            {
                LoadSpeedDialFromDB(j);
            }

            //checking for 8 tenalt
            if (iNextSpeedDialNumber <= MAX_NCP_SPEEDDIAL)
            {
                LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant " + iNextSpeedDialNumber + " requested.");
                CA.Main.CMain.m_speedDialCounter = -1;
                // Requests one tenant's speed dials. The arguments are 0, GETSPEEDDIALNUMBER (50)
                // and the tenant number, for example (0, 50, 4) when tenant 4 is next.
                bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetSystemSpeedDial(0, GETSPEEDDIALNUMBER, iNextSpeedDialNumber);
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                // Reached when the next number is above 8. The loop above has then reloaded
                // tenants 1 to 8 (a larger number only adds values with no switch case). All eight
                // lists are appended in tenant order and the step moves on without a request.
                for (int i = 1; i <= MAX_NCP_SPEEDDIAL; i++)
                {
                    StoreTenantSDIntoMainTenantSD(i);
                }
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }

            return rtn;
        }

        /// <summary>
        /// Sets tenantNo on every entry to the given tenant and returns the same list. The
        /// assignment inside foreach compiles only if the element type is a reference type, so the
        /// entries are changed in place. A null or empty list is returned as it came in. This tags
        /// rows that came from a table with the tenant they belong to before they are merged.
        /// </summary>
        private static List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial> UpdateTenantNum(List<ClientEngine.DataStructure.CDataStructGetListMember.SystemSpeedDial> lstSpeedDialTenant, int tenantNo)
        {
            if (lstSpeedDialTenant == null || lstSpeedDialTenant.Count == 0)
            {
                return lstSpeedDialTenant;
            }
            foreach (var selected in lstSpeedDialTenant)
            {
                selected.tenantNo = tenantNo;
            };
            return lstSpeedDialTenant;
        }

        /// <summary>
        /// Rebuilds one tenant's list from a copy of its DTBL_SPEEDDIAL_TENANTn table through
        /// CopyToCDataBuffer, which also receives the tenant's current list. The returned list
        /// replaces the field and is then tagged with the tenant number. Any value outside 1 to 8
        /// matches no case and changes nothing.
        /// </summary>
        public static void LoadSpeedDialFromDB(int tenant)
        {
            switch (tenant)
            {
                case 1:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 1 loaded from DB.");
                    // The same three statements repeat for each tenant. Only the table, the target
                    // field and the log text differ. A change to one case usually has to be made
                    // in all eight.
                    CA.Main.CDataBuffer.lstSpeedDialTenant1 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT1.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant1);
                    CA.Main.CDataBuffer.lstSpeedDialTenant1 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant1, tenant);
                    break;
                case 2:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 2 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant2 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT2.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant2);
                    CA.Main.CDataBuffer.lstSpeedDialTenant2 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant2, tenant);
                    break;
                case 3:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 3 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant3 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT3.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant3);
                    CA.Main.CDataBuffer.lstSpeedDialTenant3 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant3, tenant);
                    break;
                case 4:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 4 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant4 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT4.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant4);
                    CA.Main.CDataBuffer.lstSpeedDialTenant4 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant4, tenant);
                    break;
                case 5:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 5 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant5 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT5.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant5);
                    CA.Main.CDataBuffer.lstSpeedDialTenant5 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant5, tenant);
                    break;
                case 6:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 6 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant6 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT6.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant6);
                    CA.Main.CDataBuffer.lstSpeedDialTenant6 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant6, tenant);
                    break;
                case 7:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 7 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant7 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT7.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant7);
                    CA.Main.CDataBuffer.lstSpeedDialTenant7 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant7, tenant);
                    break;
                case 8:
                    LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]Tenant 8 loaded from DB.");
                    CA.Main.CDataBuffer.lstSpeedDialTenant8 = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_SPEEDDIAL_TENANT8.Copy(), CA.Main.CDataBuffer.lstSpeedDialTenant8);
                    CA.Main.CDataBuffer.lstSpeedDialTenant8 = UpdateTenantNum(CA.Main.CDataBuffer.lstSpeedDialTenant8, tenant);
                    break;
            }
        }

        /// <summary>
        /// Appends one tenant's list to g_lstAllTenantSpeedDial. A null list is skipped, and a
        /// tenant number outside 1 to 8 does nothing. Nothing is deduplicated: calling this twice
        /// for the same tenant adds its entries twice. The combined list keeps the order of the
        /// calls.
        /// </summary>
        public static void StoreTenantSDIntoMainTenantSD(int iTenantNumber)
        {
            switch (iTenantNumber)
            {
                case 1:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant1 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant1);
                    }
                    break;
                case 2:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant2 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant2);
                    }
                    break;
                case 3:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant3 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant3);
                    }
                    break;
                case 4:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant4 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant4);
                    }
                    break;
                case 5:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant5 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant5);
                    }
                    break;
                case 6:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant6 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant6);
                    }
                    break;
                case 7:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant7 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant7);
                    }
                    break;
                case 8:
                    if (CA.Main.CDataBuffer.lstSpeedDialTenant8 != null)
                    {
                        CA.Main.CDataBuffer.g_lstAllTenantSpeedDial.AddRange(CA.Main.CDataBuffer.lstSpeedDialTenant8);
                    }
                    break;
            }
        }

        /// <summary>
        /// Throws whenever it is called, so this step cannot handle a PBX reply through this
        /// interface.
        /// </summary>
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }
    // --------------------------------------------------------------------------------
    public class GetPagingGroup : IBaseAcqAPICall
    {
        /// <summary>
        /// Uses the local DTBL_PAGINGGROUP table when it has rows and acquisition is not required.
        /// Otherwise it asks the PBX. Example: a table with rows and no acquisition flag gives
        /// NextAPI with no request; an empty table always leads to GetPagingGroup.
        /// </summary>
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetPagingGroup");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetPagingGroup called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // The `!(Count > 0)` test sends the request whenever the table has no rows, even if
            // acquisition is not flagged as required.
            if (CAcqInfoFrmPBX.IsAcqInforRequire(CA.Main.CConstant.GetInstance.PAGING_GROUP) || !(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Rows.Count > 0))
            {
                bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetPagingGroup();
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                CA.Main.CDataBuffer.lstPagingGroup = CAcqInfoFrmPBX.CopyToCDataBuffer(CA.DataBase.CDB_SETTING.CA_DTBL.DTBL_PAGINGGROUP.Copy(), CA.Main.CDataBuffer.lstPagingGroup);
                // NextAPI is the default. It is replaced only when the copy below leaves the list
                // null, in which case the step falls back to the PBX request.
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
                if (CA.Main.CDataBuffer.lstPagingGroup == null)
                {
                    bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetPagingGroup();
                    rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
                }
            }
            
            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetExternalPager : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetExternalPager");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExternalPager called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // Always sends the request, with no mode or version check and no local cache.
            bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetExternalPager();
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetDoorPhoneList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetDoorPhoneList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetDoorPhoneList called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // Always sends the request, with no mode or version check and no local cache.
            bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetDoorPhoneList();
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetExternalSensorList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetExternalSensorList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetExternalSensorList called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // Always sends the request, with no mode or version check and no local cache.
            bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetExternalSensorList();
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetSVMList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetSVMList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetSVMList called.");
            // Runs before the SVM request on every call of this step. Its result is not checked,
            // so the SVM request is sent whatever it does.
            CA.Main.CMain.CallGetContactListStatus();
            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetSVMList();
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetCentralizedVMList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetCentralizedVMList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCentralizedVMList called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;
            // Requested only when not in server mode and IsNewMPR4_1 is set. In every other
            // combination the step is skipped with NextAPI.
            if(!CA.Main.CDataBuffer.boIsServerMode && CA.Main.CDataBuffer.IsNewMPR4_1)
            {
                boResult = ClientEngine.Controller.CClientEngineClientIF.GetSystemDataInfoCentralizedVM(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }
            
            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetAgentLoginStatus : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetAgentLoginStatus");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAgentLoginStatus called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // Every mode other than standard requests the agent login status for the current
            // extension, strExt. Standard mode skips the step.
            if (CA.Main.CDataBuffer.CurrentCAMode != CA.Main.CEnum.CAMode.standard)
            {
                bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetAgentLoginStatus(CA.Main.CDataBuffer.strExt);
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }
            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetCALoginState : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetCALoginState");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCALoginState called.");

			CAcqInfoFrmPBX.AcqAPIReqCase rtn;
			// Sends an empty string as the argument, not the current extension.
			bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetCALoginState(String.Empty);
			rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
			
			return rtn;
		}

		//not used in acq
		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
		{
			throw new Exception(@"The method or operation is not implemented.");
		}
	}

	// --------------------------------------------------------------------------------
	public class GetTimeService : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetTimeService");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetTimeService called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;

            // Looks up the current extension's group entry. The null check below covers a key
            // whose stored value is null.
            ClientEngine.DataStructure.CDataStructGetListMember.ExtensionGroupMember extGroupDB = GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[CA.Main.CDataBuffer.strExt];
            if (extGroupDB != null)
            {
                // Finds the tenant through the extension group. Each group whose extGroupNo
                // matches sends its own GetTimeService request, and boResult keeps only the last
                // outcome. Example: groups {no 2, tenant 1} and {no 5, tenant 3}, with the
                // extension in group 5, give GetTimeService(3).
                foreach (var item in CA.Main.CDataBuffer.lstGetExtensionGroupList)
                {
                    //get the tenant number of the selected extension number
                    if (item.extGroupNo == extGroupDB.extGroupNo)
                    {
                        //get the time service
                        boResult = ClientEngine.Controller.CClientEngineClientIF.GetTimeService(item.tenantNo);
                    }
                }
            }

            // If the entry was null or no group matched, no request was sent and false is passed
            // here.
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

			return rtn;
		}

		//not used in acq
		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
		{
			throw new Exception(@"The method or operation is not implemented.");
		}
	}

	// --------------------------------------------------------------------------------
	public class GetCAEnabledICDGroupList : IBaseAcqAPICall
	{
		public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
		{
			CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetCAEnabledICDGroupList");
			LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCAEnabledICDGroupList called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // Only supervisor mode requests the ICD group list for strExt. Every other mode skips
            // the step with NextAPI.
            if (CA.Main.CDataBuffer.CurrentCAMode == CA.Main.CEnum.CAMode.supervisor)
            {
                bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetCAEnabledICDGroupList(CA.Main.CDataBuffer.strExt);
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }

			return rtn;
		}

		//not used in acq
		public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
		{
			throw new Exception(@"The method or operation is not implemented.");
		}
	}

    // --------------------------------------------------------------------------------
    public class GetPbxNumber : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetPbxNumber");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetPbxNumber called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;
            // Requested only when IsNewMPR4_1 is set; otherwise the step is skipped with NextAPI.
            if (CA.Main.CDataBuffer.IsNewMPR4_1)
            {
                boResult = ClientEngine.Controller.CClientEngineClientIF.GetSystemDataInfoPbxNumber(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    // --------------------------------------------------------------------------------
    public class GetCOSSettingList : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetCOSSettingList");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCOSSettingList called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;
            // Requested only when IsNewMPR4_1 is set; otherwise the step is skipped with NextAPI.
            if (CA.Main.CDataBuffer.IsNewMPR4_1)
            {
                boResult = ClientEngine.Controller.CClientEngineClientIF.GetSystemDataInfoCOSSetting(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer);
                rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);
            }
            else
            {
                rtn = CAcqInfoFrmPBX.AcqAPIReqCase.NextAPI;
            }

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    //GetSystemDataInfoCOS
    public class GetCOSNo : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetCOSNo");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetCOSNo called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            // Always requests the COS data for the current extension, strExt, whatever the mode.
            bool boResult = ClientEngine.Controller.CClientEngineClientIF.GetSystemDataInfoCOS(CA.Main.CDataBuffer.strExt);
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// Requests all absent messages from the own server. There is no mode or version condition, so
    /// this step is never skipped.
    /// </summary>
    public class GetAllAbsentMessage : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetAllAbsentMessage");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllAbsentMessage called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;
            // The if only copies the call's result into boResult, so the converter receives
            // exactly what the request returned.
            if (ClientEngine.Controller.CClientEngineClientIF.GetAllAbsentMessage(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
            {
                boResult = true;
            }
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// Requests all master extensions from the own server. There is no condition, so this step is
    /// never skipped.
    /// </summary>
    public class GetAllSxdpMasterExtension : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetAllSxdpMasterExtension");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllSxdpMasterExtension called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;
            // boResult ends up equal to the request's return value. It starts as false and becomes
            // true only on success.
            if (ClientEngine.Controller.CClientEngineClientIF.GetAllSxdpMasterExtension(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
            {
                boResult = true;
            }
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

    /// <summary>
    /// Requests forwarding and do-not-disturb data for the own server. There is no condition, so
    /// this step is never skipped.
    /// </summary>
    public class GetAllFwdDnd : IBaseAcqAPICall
    {
        public CAcqInfoFrmPBX.AcqAPIReqCase MakeAcqCSTACall()
        {
            CAcqInfoFrmPBX.GetInstance.updateLabel(@"Retrieving GetAllFwdDnd");
            LoggerIF.CDebugLog.writeInfo("[Acq][MakeAcqCSTACall]GetAllFwdDnd called.");

            CAcqInfoFrmPBX.AcqAPIReqCase rtn;
            bool boResult = false;
            // boResult mirrors the request's outcome, which the converter turns into the step's
            // return value.
            if (ClientEngine.Controller.CClientEngineClientIF.GetAllFwdDnd(ClientEngine.DataStructure.CDataStrucServerInfor.serverType.ownServer))
            {
                boResult = true;
            }
            rtn = CAcqInfoFrmPBX.AcqAPIReqCaseConverter(boResult);

            return rtn;
        }

        //not used in acq
        public CAcqInfoFrmPBX.AcqAPIReqCase PBXDataReply(ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult rtnResult, object rtnData)
        {
            throw new Exception(@"The method or operation is not implemented.");
        }
    }

}
