/*
 * Turns list and status replies from the KXCstaAPI layer into the client engine's own
 * CDataStructGetListMember structures, plus a few CDataStrucServerInfor ones, and hands them to
 * the client through CClientEngineClientIF. Each callback gets a request ID, a common result code
 * and an abstract reply. It fills a fresh return object with the result, the request ID and, in
 * most methods, the server type looked up in CRequestIdController. It then copies each entry of
 * the reply's list field by field, logging each one, and passes the object to the matching
 * CClientEngineClientIF member. Before raising, it releases the request ID on RequestFail or
 * LinkResult, or in the later callbacks whenever a reply is present, so any lookup keyed by reqID
 * must come first. Speed dial replies go through GetSystemSpeedDial_Process: a single-tenant
 * request raises an event, while an all-tenant request collects its entries in the
 * CClientEngineDataBuffer singleton and counts down.
 */
using System;
using ClientEngine.DataStructure;
using KXCstaAPI;
using LoggerIF;
using ClientEngine.Controller;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of replies, and every public method
    /// takes the same (reqID, reqResult, clsAbsReply) arguments. Each call builds its own return
    /// object. Calls share nothing except the static request-ID table in CRequestIdController, the
    /// log classes, the static CClientEngineClientIF members, and the CClientEngineDataBuffer and
    /// PBXExtensionNumberCollector singletons used by the speed dial and network device callbacks.
    /// </summary>
    class CCallBackGetListMember
    {
        /// <summary>
        /// Feature list reply. The client is notified whatever reqResult is, and also when the
        /// reply is null, so a handler must read reqResult to know whether listFeatureList holds
        /// data. Entries are appended straight to getFeatureListReturn.listFeatureList, so the
        /// GetFeatureList constructor must already have created that list. Each reply FeatureList
        /// becomes one new engine FeatureList, with featureDigits, featureNo and flg copied
        /// unchanged.
        /// </summary>
        public void GetFeatureList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetFeatureList getFeatureListReturn = new CDataStructGetListMember.GetFeatureList();

            // The raw result code goes to the client unchanged; this method only uses it to decide
            // whether the request ID is released.
            getFeatureListReturn.reqResult = reqResult;
            // GetServerType looks reqID up in CRequestIdController, so it must run before the
            // RemoveFunctionID call at the end of the method. Moving this line below that call
            // would ask for a mapping that has already been dropped on a terminal result.
            getFeatureListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getFeatureListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetFeatureList_CallBack] reqID: " + reqID.ToString());
            // Both log lines are written before the reply is examined, so a failed request with a
            // null reply still leaves its ID and result in the log.
            CEngineLog.writeInfo("[APIResponse][GetFeatureList_CallBack] reqResult: " + reqResult.ToString());

            // With a null reply nothing is copied: the client gets the return object with its list
            // as constructed, alongside whatever reqResult says.
            if (clsAbsReply != null)
            {
                // Declared outside the loop but given a new object on every pass, so each element
                // added to the result list is a separate instance. Filling one shared object
                // instead would leave every list slot pointing at the values of the last entry.
                CDataStructGetListMember.FeatureList tmpFeatureList = null;

                // The reply must be a GetFeatureListResult: the as cast gives null for any other
                // type, and reading listFeatureList from null would throw before the event is
                // raised. An empty reply list yields an empty result list and the event still
                // fires.
                foreach (FeatureList featureListInfor in (clsAbsReply as GetFeatureListResult).listFeatureList)
                {
                    tmpFeatureList = new CDataStructGetListMember.FeatureList();

                    tmpFeatureList.featureDigits = featureListInfor.featureDigits;
                    // Each field is logged right after it is copied, so if a later field throws,
                    // the fields already handled for that entry are in the log.
                    CEngineLog.writeInfo("[APIResponse][GetFeatureList_CallBack] featureDigits: " + featureListInfor.featureDigits);

                    tmpFeatureList.featureNo = featureListInfor.featureNo;
                    CEngineLog.writeInfo("[APIResponse][GetFeatureList_CallBack] featureNo: " + featureListInfor.featureNo);

                    tmpFeatureList.flg = featureListInfor.flg;
                    CEngineLog.writeInfo("[APIResponse][GetFeatureList_CallBack] flg: " + featureListInfor.flg.ToString());

                    // Entries keep the reply's order. Nothing here checks for duplicates, so a
                    // repeated entry in the reply appears twice in the client's list.
                    getFeatureListReturn.listFeatureList.Add(tmpFeatureList);
                }
            }

            // Only RequestFail and LinkResult end the request. For any other result code the reqID
            // stays registered in CRequestIdController, so a later reply with the same reqID can
            // still resolve its server type. Removal happens before the event, so after a terminal
            // result a handler cannot look this reqID up in the controller.
            if(reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult){
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetFeatureListReturn(getFeatureListReturn);

        }

        /// <summary>
        /// Trunk group list reply, raised through m_GetTrunkGroupListReturn whatever the result.
        /// Each TrunkGroupList in the reply becomes a new engine TrunkGroupList carrying tenantNo,
        /// trunkGroupName and trunkGroupNo, in reply order. listTrunkGroupList on the return object
        /// must exist before the loop, because entries are added to it directly.
        /// </summary>
        public void GetTrunkGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetTrunkGroupList getTrunkGroupListReturn = new CDataStructGetListMember.GetTrunkGroupList();

            getTrunkGroupListReturn.reqResult = reqResult;
            // Looked up while reqID is still registered; the release below may drop it.
            getTrunkGroupListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getTrunkGroupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetTrunkGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetTrunkGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.TrunkGroupList tmpTrunkGroupList = null;

                // The reply must be a GetTrunkGroupListResult; any other type makes the as cast
                // null and the listTrunkGroupList read throw.
                foreach (TrunkGroupList trunkGroupListInfor in (clsAbsReply as GetTrunkGroupListResult).listTrunkGroupList)
                {
                    tmpTrunkGroupList = new CDataStructGetListMember.TrunkGroupList();

                    tmpTrunkGroupList.tenantNo = trunkGroupListInfor.tenantNo;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupList_CallBack] tenantNo: " + trunkGroupListInfor.tenantNo.ToString());

                    tmpTrunkGroupList.trunkGroupName = trunkGroupListInfor.trunkGroupName;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupList_CallBack] trunkGroupName: " + trunkGroupListInfor.trunkGroupName);

                    tmpTrunkGroupList.trunkGroupNo = trunkGroupListInfor.trunkGroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupList_CallBack] trunkGroupNo: " + trunkGroupListInfor.trunkGroupNo.ToString());

                    // One new object per entry, so no list slot shares state with another.
                    getTrunkGroupListReturn.listTrunkGroupList.Add(tmpTrunkGroupList);
                }
            }

            // For other result codes the reqID stays registered for later replies; RequestFail and
            // LinkResult release it before the client is notified.
            if(reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult){
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetTrunkGroupListReturn(getTrunkGroupListReturn);

        }

        /// <summary>
        /// Trunk group member reply. Each reply TrunkGroupMember becomes an engine TrunkGroupMember
        /// with coNo, deviceNumber, memberName and trunkGroupNo, and the whole list goes to
        /// m_GetTrunkGroupMemberReturn. The server type and request ID are stamped first, so the
        /// client can match the answer to its request even when the list is empty or the reply is
        /// null.
        /// </summary>
        public void GetTrunkGroupMember_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetTrunkGroupMember getTrunkMemberListReturn = new CDataStructGetListMember.GetTrunkGroupMember();

            getTrunkMemberListReturn.reqResult = reqResult;
            // Must be read before RemoveFunctionID further down, which may drop the reqID mapping.
            getTrunkMemberListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getTrunkMemberListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetTrunkGroupMember_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetTrunkGroupMember_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.TrunkGroupMember tmpTrunkGroupMemberList = null;

                // Requires a GetTrunkGroupMemberResult; the as cast gives null for any other reply
                // type.
                foreach (TrunkGroupMember trunkGroupMemberListInfor in (clsAbsReply as GetTrunkGroupMemberResult).listTrunkGroupMember)
                {
                    tmpTrunkGroupMemberList = new CDataStructGetListMember.TrunkGroupMember();

                    tmpTrunkGroupMemberList.coNo = trunkGroupMemberListInfor.coNo;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupMember_CallBack] coNo: " + trunkGroupMemberListInfor.coNo);

                    tmpTrunkGroupMemberList.deviceNumber = trunkGroupMemberListInfor.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupMember_CallBack] deviceNumber: " + trunkGroupMemberListInfor.deviceNumber);

                    tmpTrunkGroupMemberList.memberName = trunkGroupMemberListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupMember_CallBack] memberName: " + trunkGroupMemberListInfor.memberName);

                    tmpTrunkGroupMemberList.trunkGroupNo = trunkGroupMemberListInfor.trunkGroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetTrunkGroupMember_CallBack] trunkGroupNo: " + trunkGroupMemberListInfor.trunkGroupNo);

                    // Reply order is kept, and nothing here filters duplicates or empty entries.
                    getTrunkMemberListReturn.listTrunkGroupMember.Add(tmpTrunkGroupMemberList);
                }
            }

            // Only RequestFail and LinkResult release the request ID; other codes leave it
            // registered.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetTrunkGroupMemberReturn(getTrunkMemberListReturn);
        }
        /// <summary>
        /// Extension group list reply. Each reply ExtensionGroupList becomes an engine
        /// ExtensionGroupList with extGroupName, extGroupNo and tenantNo copied unchanged; the list
        /// goes to m_GetExtensionGroupListReturn whatever the result. With a null reply the client
        /// gets only reqResult, ascId and reqId.
        /// </summary>
        public void GetExtensionGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetExtensionGroupList getExtensionGroupListReturn = new CDataStructGetListMember.GetExtensionGroupList();

            getExtensionGroupListReturn.reqResult = reqResult;
            // Read before any release of reqID below.
            getExtensionGroupListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getExtensionGroupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetExtensionGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetExtensionGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ExtensionGroupList tmpExtensionGroupList = null;

                // Requires a GetExtensionGroupListResult; an empty listExtensionGroupList gives
                // the client an empty list.
                foreach (ExtensionGroupList ExtensionGroupListInfor in (clsAbsReply as GetExtensionGroupListResult).listExtensionGroupList)
                {
                    tmpExtensionGroupList = new CDataStructGetListMember.ExtensionGroupList();
                        
                    tmpExtensionGroupList.extGroupName = ExtensionGroupListInfor.extGroupName;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupList_CallBack] extGroupName: " + ExtensionGroupListInfor.extGroupName);

                    tmpExtensionGroupList.extGroupNo = ExtensionGroupListInfor.extGroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupList_CallBack] extGroupNo: " + ExtensionGroupListInfor.extGroupNo);

                    tmpExtensionGroupList.tenantNo = ExtensionGroupListInfor.tenantNo;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupList_CallBack] tenantNo: " + ExtensionGroupListInfor.tenantNo);

                    // A new object per entry keeps the list elements independent.
                    getExtensionGroupListReturn.listExtensionGroupList.Add(tmpExtensionGroupList);
                }
            }

            // A terminal result releases reqID before the event; any other result keeps it
            // registered.
            if(reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult){
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetExtensionGroupListReturn(getExtensionGroupListReturn);
        }
        /// <summary>
        /// Extension group member reply. The reply and the return object both name their list
        /// listExtensionGroupMemberList. Each entry brings six fields across unchanged: deviceNo,
        /// deviceNumber, extGroupNo, memberName, numberOfBch and psNo. The return object goes to
        /// m_GetExtensionGroupMemberReturn after the request ID is handled.
        /// </summary>
        public void GetExtensionGroupMember_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetExtensionGroupMember getExtensionGroupMemberReturn = new CDataStructGetListMember.GetExtensionGroupMember();

            getExtensionGroupMemberReturn.reqResult = reqResult;
            // Server type lookup comes before the possible RemoveFunctionID call.
            getExtensionGroupMemberReturn.ascId = CRequestIdController.GetServerType(reqID);
            getExtensionGroupMemberReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ExtensionGroupMember tmpExtensionGroupMemberList = null;

                // Requires a GetExtensionGroupMemberResult; any other reply type makes the as cast
                // null.
                foreach (ExtensionGroupMember ExtensionGroupMemberListInfor in (clsAbsReply as GetExtensionGroupMemberResult).listExtensionGroupMemberList)
                {
                    tmpExtensionGroupMemberList = new CDataStructGetListMember.ExtensionGroupMember();

                    tmpExtensionGroupMemberList.deviceNo = ExtensionGroupMemberListInfor.deviceNo;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] deviceNo: " + ExtensionGroupMemberListInfor.deviceNo);

                    tmpExtensionGroupMemberList.deviceNumber = ExtensionGroupMemberListInfor.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] deviceNumber: " + ExtensionGroupMemberListInfor.deviceNumber);

                    tmpExtensionGroupMemberList.extGroupNo = ExtensionGroupMemberListInfor.extGroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] extGroupNo: " + ExtensionGroupMemberListInfor.extGroupNo);

                    tmpExtensionGroupMemberList.memberName = ExtensionGroupMemberListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] memberName: " + ExtensionGroupMemberListInfor.memberName);

                    tmpExtensionGroupMemberList.numberOfBch = ExtensionGroupMemberListInfor.numberOfBch;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] numberOfBch: " + ExtensionGroupMemberListInfor.numberOfBch);

                    tmpExtensionGroupMemberList.psNo = ExtensionGroupMemberListInfor.psNo;
                    CEngineLog.writeInfo("[APIResponse][GetExtensionGroupMember_CallBack] psNo: " + ExtensionGroupMemberListInfor.psNo);

                    // Entries are appended in reply order.
                    getExtensionGroupMemberReturn.listExtensionGroupMemberList.Add(tmpExtensionGroupMemberList);
                }   
            }

            // RequestFail or LinkResult ends the request and drops its ID; other codes leave it
            // for later replies.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetExtensionGroupMemberReturn(getExtensionGroupMemberReturn);
        }

        /// <summary>
        /// Incoming group list reply. Each reply IncomingGroupList becomes an engine
        /// IncomingGroupList with acdMode, extNumber, groupDeviceNumber, groupType,
        /// incomingGroupName and incomingGroupNo copied as they are, with no conversion. The result
        /// goes to m_GetIncomingGroupListReturn.
        /// </summary>
        public void GetIncomingGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetIncomingGroupList getIncomingGroupListReturn = new CDataStructGetListMember.GetIncomingGroupList();

            getIncomingGroupListReturn.reqResult = reqResult;
            // Must precede the release of reqID near the end of the method.
            getIncomingGroupListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getIncomingGroupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.IncomingGroupList tmpIncomingGroupList = null;

                // Requires a GetIncomingGroupListResult; entries are read in the reply's order.
                foreach (IncomingGroupList IncomingGroupListInfor in (clsAbsReply as GetIncomingGroupListResult).listIncomingGroupList)
                {
                    tmpIncomingGroupList = new CDataStructGetListMember.IncomingGroupList();

                    tmpIncomingGroupList.acdMode = IncomingGroupListInfor.acdMode;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] acdMode: " + IncomingGroupListInfor.acdMode);

                    tmpIncomingGroupList.extNumber = IncomingGroupListInfor.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] extNumber: " + IncomingGroupListInfor.extNumber);

                    tmpIncomingGroupList.groupDeviceNumber = IncomingGroupListInfor.groupDeviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] groupDeviceNumber: " + IncomingGroupListInfor.groupDeviceNumber);

                    tmpIncomingGroupList.groupType = IncomingGroupListInfor.groupType;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] groupType: " + IncomingGroupListInfor.groupType);

                    tmpIncomingGroupList.incomingGroupName = IncomingGroupListInfor.incomingGroupName;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] incomingGroupName: " + IncomingGroupListInfor.incomingGroupName);

                    tmpIncomingGroupList.incomingGroupNo = IncomingGroupListInfor.incomingGroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupList_CallBack] incomingGroupNo: " + IncomingGroupListInfor.incomingGroupNo);

                    // New instance per entry; nothing is shared between list elements.
                    getIncomingGroupListReturn.listIncomingGroupList.Add(tmpIncomingGroupList);
                }
            }

            // Releases the request only on RequestFail or LinkResult; any other result keeps the
            // mapping.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetIncomingGroupListReturn(getIncomingGroupListReturn);
        }

        /// <summary>
        /// Incoming group member reply. Each member carries only extNumber and groupDeviceNumber.
        /// The list is raised through the member spelled m_GetIncomingGroupmemberReturn, which
        /// differs in case from the method and structure names, so a search for the exact member
        /// needs that spelling.
        /// </summary>
        public void GetIncomingGroupMember_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetIncomingGroupMember getIncomingGroupMemberReturn = new CDataStructGetListMember.GetIncomingGroupMember();

            getIncomingGroupMemberReturn.reqResult = reqResult;
            // Server type is fetched while reqID is still known to CRequestIdController.
            getIncomingGroupMemberReturn.ascId = CRequestIdController.GetServerType(reqID);
            getIncomingGroupMemberReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetIncomingGroupMember_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetIncomingGroupMember_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.IncomingGroupMember tmpIncomingGroupMemberList = null;

                // Requires a GetIncomingGroupMemberResult; any other reply type makes the as cast
                // null.
                foreach (IncomingGroupMember IncomingGroupMemberListInfor in (clsAbsReply as GetIncomingGroupMemberResult).listIncomingGroupMember)
                {
                    tmpIncomingGroupMemberList = new CDataStructGetListMember.IncomingGroupMember();

                    tmpIncomingGroupMemberList.extNumber = IncomingGroupMemberListInfor.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupMember_CallBack] extNumber: " + IncomingGroupMemberListInfor.extNumber);

                    tmpIncomingGroupMemberList.groupDeviceNumber = IncomingGroupMemberListInfor.groupDeviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetIncomingGroupMember_CallBack] groupDeviceNumber: " + IncomingGroupMemberListInfor.groupDeviceNumber);

                    // Order follows the reply; duplicates are not removed.
                    getIncomingGroupMemberReturn.listIncomingGroupMember.Add(tmpIncomingGroupMemberList);
                }
            }

            // RequestFail or LinkResult releases reqID before the event is raised.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetIncomingGroupmemberReturn(getIncomingGroupMemberReturn);
        }

        /// <summary>
        /// Voice mail group list reply. The reply's field is spelled diallingNumber and the
        /// engine's dialingNumber, so a rename on either side needs both names updated. The log
        /// label keeps the reply spelling. memberName and vmType are copied unchanged, and the list
        /// goes to m_GetVMGroupListReturn.
        /// </summary>
        public void GetVMGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetVMGroupList getVMListReturn = new CDataStructGetListMember.GetVMGroupList();

            getVMListReturn.reqResult = reqResult;
            // Read before the release below may drop the mapping for reqID.
            getVMListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getVMListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetVMGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetVMGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.VMGroupList tmpVMList = null;

                // Requires a GetVMGroupListResult; an empty listVMGroupList gives an empty client
                // list.
                foreach (VMGroupList VMListInfor in (clsAbsReply as GetVMGroupListResult).listVMGroupList)
                {
                    tmpVMList = new CDataStructGetListMember.VMGroupList();

                    tmpVMList.dialingNumber = VMListInfor.diallingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetVMGroupList_CallBack] diallingNumber: " + VMListInfor.diallingNumber);

                    tmpVMList.memberName = VMListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetVMGroupList_CallBack] memberName: " + VMListInfor.memberName);

                    tmpVMList.vmType = VMListInfor.vmType;
                    CEngineLog.writeInfo("[APIResponse][GetVMGroupList_CallBack] vmType: " + VMListInfor.vmType);

                    // Each entry is a new VMGroupList, appended in reply order.
                    getVMListReturn.listVMGroupList.Add(tmpVMList);

                }
                
            }

            // Only the two terminal result codes release the request ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetVMGroupListReturn(getVMListReturn);
        }

        /// <summary>
        /// Voice mail group member reply: each entry maps dialingNumber straight across and
        /// grpDiallingNumber to grpDialingNumber, the one field whose spelling changes. The list
        /// goes to m_GetVMGroupMemberReturn.
        /// </summary>
        public void GetVMGroupMember_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetVMGroupMember getVMMemberListReturn = new CDataStructGetListMember.GetVMGroupMember();

            getVMMemberListReturn.reqResult = reqResult;
            // Server type is taken before reqID can be released.
            getVMMemberListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getVMMemberListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetVMGroupMember_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetVMGroupMember_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.VMGroupMember tmpVMGroupMemberList = null;

                // Requires a GetVMGroupMemberResult; any other reply type makes the as cast null.
                foreach (VMGroupMember VMGroupMemberListInfor in (clsAbsReply as GetVMGroupMemberResult).listVMGroupMember)
                {
                    tmpVMGroupMemberList = new CDataStructGetListMember.VMGroupMember();

                    tmpVMGroupMemberList.dialingNumber = VMGroupMemberListInfor.dialingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetVMGroupMember_CallBack] dialingNumber: " + VMGroupMemberListInfor.dialingNumber);

                     tmpVMGroupMemberList.grpDialingNumber = VMGroupMemberListInfor.grpDiallingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetVMGroupMember_CallBack] grpDiallingNumber: " + VMGroupMemberListInfor.grpDiallingNumber);

                    // New instance per entry; list order matches the reply.
                    getVMMemberListReturn.listVMGroupMember.Add(tmpVMGroupMemberList);
                   
                }

            }

            // RequestFail or LinkResult releases the reqID; other results keep it registered.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetVMGroupMemberReturn(getVMMemberListReturn);
        }

        /// <summary>
        /// Doorphone list reply: each entry carries deviceNumber, doorPhoneNo and memberName
        /// unchanged, and the list is raised through m_GetDoorphoneListReturn whatever reqResult
        /// is.
        /// </summary>
        public void GetDoorphoneList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetDoorphoneList getDoorphoneListReturn = new CDataStructGetListMember.GetDoorphoneList();

            getDoorphoneListReturn.reqResult = reqResult;
            // Lookup precedes the release of reqID below.
            getDoorphoneListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getDoorphoneListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetDoorphoneList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetDoorphoneList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.DoorphoneList tmpDoorphoneList = null;

                // Requires a GetDoorphoneListResult; entries are taken in reply order.
                foreach (DoorphoneList DoorphoneListInfor in (clsAbsReply as GetDoorphoneListResult).listDoorphoneList)
                {
                    tmpDoorphoneList = new CDataStructGetListMember.DoorphoneList();

                    tmpDoorphoneList.deviceNumber = DoorphoneListInfor.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetDoorphoneList_CallBack] deviceNumber: " + DoorphoneListInfor.deviceNumber);

                    tmpDoorphoneList.doorPhoneNo = DoorphoneListInfor.doorPhoneNo;
                    CEngineLog.writeInfo("[APIResponse][GetDoorphoneList_CallBack] doorPhoneNo: " + DoorphoneListInfor.doorPhoneNo);

                    tmpDoorphoneList.memberName = DoorphoneListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetDoorphoneList_CallBack] memberName: " + DoorphoneListInfor.memberName);

                    getDoorphoneListReturn.listDoorphoneList.Add(tmpDoorphoneList);
                    
                }

            }

            // Terminal results release the ID before the event; others leave it for later replies.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetDoorphoneListReturn(getDoorphoneListReturn);
        }

        /// <summary>
        /// External sensor list reply: each entry carries deviceNumber, memberName and sensorNo
        /// unchanged. The return variable is spelled getExternalSersorListReturn and is passed to
        /// m_GetExternalSensorListReturn.
        /// </summary>
        public void GetExternalSensorList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetExternalSensorList getExternalSersorListReturn = new CDataStructGetListMember.GetExternalSensorList();

            getExternalSersorListReturn.reqResult = reqResult;
            // Read while reqID is still registered.
            getExternalSersorListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getExternalSersorListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetExternalSensorList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetExternalSensorList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ExternalSensorList tmpExternalSensorList = null;

                // Requires a GetExternalSensorListResult; an empty list yields an empty client
                // list.
                foreach (ExternalSensorList ExternalSensorListInfor in (clsAbsReply as GetExternalSensorListResult).listExternalSensorList)
                {
                    tmpExternalSensorList = new CDataStructGetListMember.ExternalSensorList();

                    tmpExternalSensorList.deviceNumber = ExternalSensorListInfor.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetExternalSensorList_CallBack] deviceNumber: " + ExternalSensorListInfor.deviceNumber);

                    tmpExternalSensorList.memberName = ExternalSensorListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetExternalSensorList_CallBack] memberName: " + ExternalSensorListInfor.memberName);

                    tmpExternalSensorList.sensorNo = ExternalSensorListInfor.sensorNo;
                    CEngineLog.writeInfo("[APIResponse][GetExternalSensorList_CallBack] sensorNo: " + ExternalSensorListInfor.sensorNo);

                    getExternalSersorListReturn.listExternalSensorList.Add(tmpExternalSensorList);
                }

            }

            // Releases reqID only for RequestFail or LinkResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetExternalSensorListReturn(getExternalSersorListReturn);
        }

        /// <summary>
        /// SVM list reply. Each entry's diallingNumber becomes dialingNumber on the engine SVMList,
        /// and memberName is copied as is. The loop variable is named tmpAVSList, but it holds
        /// SVMList objects. The list goes to m_GetSVMListReturn.
        /// </summary>
        public void GetSVMList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetSVMList getSVMListReturn = new CDataStructGetListMember.GetSVMList();

            getSVMListReturn.reqResult = reqResult;
            // Server type is read before any release of reqID.
            getSVMListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getSVMListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetSVMList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetSVMList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.SVMList tmpAVSList = null;

                // Requires a GetSVMListResult; any other reply type makes the as cast null.
                foreach (SVMList SVMListInfor in (clsAbsReply as GetSVMListResult).listSVMList)
                {
                    tmpAVSList = new CDataStructGetListMember.SVMList();

                    tmpAVSList.dialingNumber = SVMListInfor.diallingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetSVMList_CallBack] diallingNumber: " + SVMListInfor.diallingNumber);

                    tmpAVSList.memberName = SVMListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetSVMList_CallBack] memberName: " + SVMListInfor.memberName);

                    getSVMListReturn.listSVMList.Add(tmpAVSList);
                }

            }

            // RequestFail or LinkResult ends the request and drops its ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetSVMListReturn(getSVMListReturn);
        }

        /// <summary>
        /// Absent message reply for one extension: the reply is a single object, not a list, so the
        /// return holds one absentMessage and one umPresenceNo. With a null reply the client gets
        /// neither, nor the extension number, only the result code, server type and request ID.
        /// </summary>
        public void GetAbsentMessage_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetAbsentMessage getAbsentMessageReturn = new CDataStructGetListMember.GetAbsentMessage();

            getAbsentMessageReturn.reqResult = reqResult;
            // Server type first; the extension number read further down also depends on reqID
            // still being registered.
            getAbsentMessageReturn.ascId = CRequestIdController.GetServerType(reqID);
            getAbsentMessageReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetAbsentMessage_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetAbsentMessage_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                // Cast once and reused, so the type check happens a single time; the reply must be
                // a GetAbsentMessageResult.
                GetAbsentMessageResult GetAbsentMessageInfo = (clsAbsReply as GetAbsentMessageResult);

                getAbsentMessageReturn.absentMessage = GetAbsentMessageInfo.absentMessage;
                CEngineLog.writeInfo("[APIResponse][GetAbsentMessage_CallBack] absentMessage: " + getAbsentMessageReturn.absentMessage);

                // The extension number comes from what CRequestIdController holds for reqID, not
                // from the reply. That is why this read has to come before the RemoveFunctionID
                // call below.
                getAbsentMessageReturn.extensionNumber = CRequestIdController.GetExtensionNumber(reqID);
                CEngineLog.writeInfo("[APIResponse][GetAbsentMessage_CallBack] extensionNumber: " + getAbsentMessageReturn.extensionNumber);

                getAbsentMessageReturn.umPresenceNo = GetAbsentMessageInfo.umPresenceNo;
                CEngineLog.writeInfo("[APIResponse][GetAbsentMessage_CallBack] umPresenceNo: " + getAbsentMessageReturn.umPresenceNo);
            }

            // Terminal results release reqID only after the extension number above has been read.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetAbsentMessageReturn(getAbsentMessageReturn);
        }

        /// <summary>
        /// Forward and do-not-disturb state for one extension. External and internal forwarding
        /// each have a dialling number, a status and a type. The two types are converted to the
        /// engine enums ExtFwdDNDType and IntFwdDNDType. The extension number comes from the
        /// request table, so it is set only when a reply is present.
        /// </summary>
        public void GetFwdDnd_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetFwdDnd getFwdDndReturn = new CDataStructGetListMember.GetFwdDnd();

            getFwdDndReturn.reqResult = reqResult;
            // Read before the release below can drop the reqID mapping.
            getFwdDndReturn.ascId = CRequestIdController.GetServerType(reqID);
            getFwdDndReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                // Every field re-applies the as cast to the same reply; the reply must be a
                // GetFwdDndResult for any of these reads to succeed.
                getFwdDndReturn.extFwdDiallingNo = (clsAbsReply as GetFwdDndResult).extFwdDiallingNo;
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] extFwdDiallingNo: " + getFwdDndReturn.extFwdDiallingNo);

                getFwdDndReturn.extFwdStatus = (clsAbsReply as GetFwdDndResult).extFwdStatus;
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] extFwdStatus: " + getFwdDndReturn.extFwdStatus.ToString());

                // An explicit enum cast keeps the numeric value without checking it. If the reply
                // carries a value with no named member in ExtFwdDNDType, say 99, it is stored as
                // 99, and the log line shows the number instead of a name.
                getFwdDndReturn.extType = (CDataStrucMain.ExtFwdDNDType)(clsAbsReply as GetFwdDndResult).extType;
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] extType: " + getFwdDndReturn.extType);

                getFwdDndReturn.intFwdDiallingNo = (clsAbsReply as GetFwdDndResult).intFwdDiallingNo;
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] intFwdDiallingNo: " + getFwdDndReturn.intFwdDiallingNo);

                getFwdDndReturn.intFwdStatus = (clsAbsReply as GetFwdDndResult).intFwdStatus;
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] intFwdStatus: " + getFwdDndReturn.intFwdStatus.ToString());

                // Same unchecked conversion as extType, into IntFwdDNDType.
                getFwdDndReturn.intType = (CDataStrucMain.IntFwdDNDType)(clsAbsReply as GetFwdDndResult).intType;
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] intType: " + getFwdDndReturn.intType);

                // Taken from CRequestIdController for this reqID, so it must stay ahead of
                // RemoveFunctionID.
                getFwdDndReturn.extensionNumber = CRequestIdController.GetExtensionNumber(reqID);
                CEngineLog.writeInfo("[APIResponse][GetFwdDnd_CallBack] extensionNumber: " + getFwdDndReturn.extensionNumber);

            }

            // Releases reqID only for RequestFail or LinkResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetFwdDndReturn(getFwdDndReturn);

        }

        /// <summary>
        /// Speed dial reply for a single tenant; GetSystemSpeedDial_Process routes it here when the
        /// function recorded for reqID is GetSystemSpeedDial. The tenant number is stamped on the
        /// return object and on every entry. It is computed outside the null check, so it is set
        /// even when the request failed.
        /// </summary>
        public void GetSystemSpeedDial_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetSystemSpeedDial getSystemSpeedDialReturn = new CDataStructGetListMember.GetSystemSpeedDial();

            getSystemSpeedDialReturn.reqResult = reqResult;
            // Server type and tenant number both come from CRequestIdController, so both lookups
            // precede the release.
            getSystemSpeedDialReturn.ascId = CRequestIdController.GetServerType(reqID);
            getSystemSpeedDialReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_CallBack] reqResult: " + reqResult.ToString());

            // The extension-number slot stored for reqID is parsed as the tenant number here.
            int tenantNo = 0;
            // TryParse leaves 0 when the stored text is null, empty or not an integer. For example
            // "3" gives 3, while "" or "3a" gives 0, so a tenant of 0 can also mean the slot held
            // nothing usable.
            int.TryParse(CRequestIdController.GetExtensionNumber(reqID), out tenantNo);
            getSystemSpeedDialReturn.tenantNo = tenantNo;
            CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_CallBack] tenant No: " + tenantNo);

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.SystemSpeedDial tmpSystemSpeedDial = null;

                // Requires a GetSystemSpeedDialResult; registeredDigits, serialNumber and
                // speedDialName are copied unchanged.
                foreach (SystemSpeedDial SystemSpeedDialInfor in (clsAbsReply as GetSystemSpeedDialResult).listSystemSpeedDial)
                {
                    tmpSystemSpeedDial = new CDataStructGetListMember.SystemSpeedDial();

                    tmpSystemSpeedDial.registeredDigits = SystemSpeedDialInfor.registeredDigits;
                    CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_CallBack] registeredDigits: " + SystemSpeedDialInfor.registeredDigits);

                    tmpSystemSpeedDial.serialNumber = SystemSpeedDialInfor.serialNumber;
                    CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_CallBack] serialNumber: " + SystemSpeedDialInfor.serialNumber);

                    tmpSystemSpeedDial.speedDialName = SystemSpeedDialInfor.speedDialName;
                    CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_CallBack] speedDialName: " + SystemSpeedDialInfor.speedDialName);

                    // Every entry gets the tenant of the request, not a value from the reply, so
                    // all entries in one result share the same tenantNo.
                    tmpSystemSpeedDial.tenantNo = tenantNo;

                    getSystemSpeedDialReturn.listSystemSpeedDial.Add(tmpSystemSpeedDial);
                }
            }                       

            // RequestFail or LinkResult releases reqID; any other code leaves it registered.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetSystemSpeedDialReturn(getSystemSpeedDialReturn);
        }

        /// <summary>
        /// Routes every speed dial reply by the function name CRequestIdController recorded for
        /// reqID. A single-tenant request goes to the event-raising callback, while an all-tenant
        /// request feeds the shared collector. Any other recorded name is only logged: no event is
        /// raised and reqID is not released.
        /// </summary>
        public void GetSystemSpeedDial_Process(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            // Must run before either branch, since both may remove reqID from the controller.
            CDataStrucMain.APIFunctonList apiFunctonID = CRequestIdController.GetFunctionName(reqID);

            switch(apiFunctonID)
            {
                case CDataStrucMain.APIFunctonList.GetSystemSpeedDial:
                    // The single-tenant callback raises m_GetSystemSpeedDialReturn and releases
                    // reqID itself on a terminal result.
                    this.GetSystemSpeedDial_CallBack(reqID, reqResult, clsAbsReply);                    
                    break;

                case CDataStrucMain.APIFunctonList.GetAllTenantSystemSpeedDial:
                    // The all-tenant path raises no event here; its result accumulates in
                    // CClientEngineDataBuffer.
                    this.GetAllTenantSystemSpeedDial_Process(reqID, reqResult, clsAbsReply);
                    break;
                    
                default:
                    // Only the request ID is logged, so the unmatched function name does not
                    // appear in the log.
                    CEngineLog.writeInfo("[APIResponse][GetSystemSpeedDial_Process] default case: " + reqID.ToString());
                    break;
            }


        }        

        /// <summary>
        /// Handles one reply within an all-tenant speed dial collection. Entries go into the shared
        /// SystemSpeedDialCollector only when the result is LinkResult and a reply is present. Each
        /// terminal result, RequestFail or LinkResult, decreases the shared speed dial counter once
        /// and releases reqID. RequestFail also sets IsSpeedDialFail, which this method never
        /// clears. No client event is raised here.
        /// </summary>
        public void GetAllTenantSystemSpeedDial_Process(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {

            // Both conditions are needed. A LinkResult with a null reply adds nothing but still
            // counts down below, and any non-terminal result with a reply adds nothing and does
            // not count down.
            if ((reqResult == CDataStrucMain.RequestCommonResult.LinkResult) && (clsAbsReply != null))
            {

                int tenantNo = 0;
                // Same parsing as the single-tenant path: text that is not an integer, or no text,
                // gives tenant 0.
                int.TryParse(CRequestIdController.GetExtensionNumber(reqID), out tenantNo);

                CDataStructGetListMember.SystemSpeedDial tmpSystemSpeedDial = null;

                // Requires a GetSystemSpeedDialResult; each entry is logged under this method's
                // own tag.
                foreach (SystemSpeedDial SystemSpeedDialInfor in (clsAbsReply as GetSystemSpeedDialResult).listSystemSpeedDial)
                {
                    tmpSystemSpeedDial = new CDataStructGetListMember.SystemSpeedDial();

                    tmpSystemSpeedDial.registeredDigits = SystemSpeedDialInfor.registeredDigits;
                    CEngineLog.writeInfo("[APIResponse][GetAllTenantSystemSpeedDial_Process] registeredDigits: " + SystemSpeedDialInfor.registeredDigits);

                    tmpSystemSpeedDial.serialNumber = SystemSpeedDialInfor.serialNumber;
                    CEngineLog.writeInfo("[APIResponse][GetAllTenantSystemSpeedDial_Process] serialNumber: " + SystemSpeedDialInfor.serialNumber);

                    tmpSystemSpeedDial.speedDialName = SystemSpeedDialInfor.speedDialName;
                    CEngineLog.writeInfo("[APIResponse][GetAllTenantSystemSpeedDial_Process] speedDialName: " + SystemSpeedDialInfor.speedDialName);

                    // Replies for different reqIDs all land in one collector, and this tenant
                    // number is what records which request each entry came from.
                    tmpSystemSpeedDial.tenantNo = tenantNo;

                    // GetInstance is read on each add; entries accumulate across calls and are
                    // never cleared here.
                    CClientEngineDataBuffer.GetInstance.SystemSpeedDialCollector.Add(tmpSystemSpeedDial);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {

                // Only RequestFail marks the collection as failed; a LinkResult never clears an
                // earlier failure.
                if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                {
                    // Set before the counter is decreased, so the failure is already recorded at
                    // the moment the count moves.
                    CClientEngineDataBuffer.GetInstance.IsSpeedDialFail = true;
                }

                // Runs once per terminal result for this reqID, after any entries from the reply
                // have been added.
                CClientEngineDataBuffer.GetInstance.DecreaseSpeedDialCounter();

                // Released last, after the counter and flag are updated.
                CRequestIdController.RemoveFunctionID(reqID);
            }
        }

        /// <summary>
        /// Broadcast group list reply: each entry carries broadcastGroupName and broadcastGroupNo,
        /// and the list goes to m_GetBroadcastGroupListReturn whatever the result.
        /// </summary>
        public void GetBroadcastGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetBroadcastGroupList getBroadcastGroupListReturn = new CDataStructGetListMember.GetBroadcastGroupList();

            getBroadcastGroupListReturn.reqResult = reqResult;
            // Read before the release of reqID below.
            getBroadcastGroupListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getBroadcastGroupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.BroadcastGroupList tmpBroadcastGroupList = null;

                // Requires a GetBroadcastGroupListResult; entries keep reply order.
                foreach (BroadcastGroupList BroadcastGroupListInfor in (clsAbsReply as GetBroadcastGroupListResult).listBroadcastGroupList)
                {
                    tmpBroadcastGroupList = new CDataStructGetListMember.BroadcastGroupList();

                    tmpBroadcastGroupList.broadcastGroupName = BroadcastGroupListInfor.broadcastGroupName;
                    CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupList_CallBack] broadcastGroupName: " + BroadcastGroupListInfor.broadcastGroupName);

                    tmpBroadcastGroupList.broadcastGroupNo = BroadcastGroupListInfor.broadcastGroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupList_CallBack] broadcastGroupNo: " + BroadcastGroupListInfor.broadcastGroupNo);

                    getBroadcastGroupListReturn.listBroadcastGroupList.Add(tmpBroadcastGroupList);
                }
            }
            // RequestFail or LinkResult releases reqID before the event.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetBroadcastGroupListReturn(getBroadcastGroupListReturn);
        }

        /// <summary>
        /// Broadcast group member reply: each member carries dialingNumber and groupNo, raised
        /// through m_GetBroadcastGroupMemberReturn. The loop variable is named
        /// BroadcastGroupListInfor but holds BroadcastGroupMember entries.
        /// </summary>
        public void GetBroadcastGroupMember_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetBroadcastGroupMember getBroadcastGroupMemberListReturn = new CDataStructGetListMember.GetBroadcastGroupMember();

            getBroadcastGroupMemberListReturn.reqResult = reqResult;
            // Server type is read while reqID is still registered.
            getBroadcastGroupMemberListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getBroadcastGroupMemberListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupMember_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupMember_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.BroadcastGroupMember tmpBroadcastGroupMemberList = null;

                // Requires a GetBroadcastGroupMemberResult; an empty list gives the client an
                // empty list.
                foreach (BroadcastGroupMember BroadcastGroupListInfor in (clsAbsReply as GetBroadcastGroupMemberResult).listBroadcastGroupMember)
                {
                    tmpBroadcastGroupMemberList = new CDataStructGetListMember.BroadcastGroupMember();

                    tmpBroadcastGroupMemberList.dialingNumber = BroadcastGroupListInfor.dialingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupMember_CallBack] dialingNumber: " + BroadcastGroupListInfor.dialingNumber);

                    tmpBroadcastGroupMemberList.groupNo = BroadcastGroupListInfor.groupNo;
                    CEngineLog.writeInfo("[APIResponse][GetBroadcastGroupMember_CallBack] groupNo: " + BroadcastGroupListInfor.groupNo);

                    getBroadcastGroupMemberListReturn.listBroadcastGroupMember.Add(tmpBroadcastGroupMemberList);

                }

            }

            // Only the two terminal codes release the request ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetBroadcastGroupMemberReturn(getBroadcastGroupMemberListReturn);
        }

        /// <summary>
        /// Message waiting reply for one extension. The own extension number comes from the request
        /// table and each entry carries one diallingNumber. ownExtNumber is set only when a reply
        /// is present, so with a null reply the client gets no extension number.
        /// </summary>
        public void GetMessageWaiting_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetMessageWaiting getMessageWaitingReturn = new CDataStructGetListMember.GetMessageWaiting();

            getMessageWaitingReturn.reqResult = reqResult;
            // Must run before the release below.
            getMessageWaitingReturn.ascId = CRequestIdController.GetServerType(reqID);
            getMessageWaitingReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetMessageWaiting_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetMessageWaiting_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                // Read from CRequestIdController, not from the reply; this must stay ahead of
                // RemoveFunctionID.
                getMessageWaitingReturn.ownExtNumber = CRequestIdController.GetExtensionNumber(reqID);
                CEngineLog.writeInfo("[APIResponse][GetMessageWaiting_CallBack] ownExtNumber: " + getMessageWaitingReturn.ownExtNumber);

                CDataStructGetListMember.MessageWaiting tmpMessageWaiting = null;

                // Requires a GetMessageWaitingResult; entries keep reply order.
                foreach (MessageWaiting MessageWaitingFor in (clsAbsReply as GetMessageWaitingResult).listMessageWaiting)
                {
                    tmpMessageWaiting = new CDataStructGetListMember.MessageWaiting();

                    tmpMessageWaiting.diallingNumber = MessageWaitingFor.diallingNumber;
                    // The log label is groupNo, but the value written is the entry's
                    // diallingNumber.
                    CEngineLog.writeInfo("[APIResponse][GetMessageWaiting_CallBack] groupNo: " + MessageWaitingFor.diallingNumber);

                    getMessageWaitingReturn.listMessageWaiting.Add(tmpMessageWaiting);

                }
            }
            // RequestFail or LinkResult releases reqID before m_GetMessageWaitingReturn is called.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetMessageWaitingReturn(getMessageWaitingReturn);
        }

        /// <summary>
        /// ICD group login and logout state reply: each entry pairs an extNumber with its
        /// loginState, raised through m_GetICDGroupLoginLogoutStateReturn. The per-entry log lines
        /// carry the GetMessageWaiting_CallBack tag, so searching the log by this method's name
        /// finds only the first two lines.
        /// </summary>
        public void GetICDGroupLoginLogoutState_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetICDGroupLoginLogoutState getICDGroupLoginLogoutStateListReturn = new CDataStructGetListMember.GetICDGroupLoginLogoutState();

            getICDGroupLoginLogoutStateListReturn.reqResult = reqResult;
            // Read before the release further down.
            getICDGroupLoginLogoutStateListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getICDGroupLoginLogoutStateListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetICDGroupLoginLogoutState_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetICDGroupLoginLogoutState_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ICDGroupLoginLogoutState tmpICDGroupLoginLogoutState = null;

                // Requires a GetICDGroupLoginLogoutStateResult; any other reply type makes the as
                // cast null.
                foreach (ICDGroupLoginLogoutState getICDGroupLoginLogoutstate in (clsAbsReply as GetICDGroupLoginLogoutStateResult).listICDGroupLoginLogoutState)
                {
                    tmpICDGroupLoginLogoutState = new CDataStructGetListMember.ICDGroupLoginLogoutState();

                    tmpICDGroupLoginLogoutState.extNumber = getICDGroupLoginLogoutstate.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetMessageWaiting_CallBack] extNumber: " + getICDGroupLoginLogoutstate.extNumber);

                    tmpICDGroupLoginLogoutState.loginState = getICDGroupLoginLogoutstate.loginState;
                    // loginState is copied without conversion and logged through ToString.
                    CEngineLog.writeInfo("[APIResponse][GetMessageWaiting_CallBack] loginState: " + getICDGroupLoginLogoutstate.loginState.ToString());


                    getICDGroupLoginLogoutStateListReturn.listICDGroupLoginLogoutState.Add(tmpICDGroupLoginLogoutState);
                }
            }
            // Releases the request ID only on RequestFail or LinkResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetICDGroupLoginLogoutStateReturn(getICDGroupLoginLogoutStateListReturn);
        }

        /// <summary>
        /// Full data set for one extension in a single reply: absent message, extension group,
        /// forwarding and DND state, phone properties, associated incoming groups and message
        /// waiting entries. The nested FwdDnd and PhoneProperty members of the return object are
        /// written field by field, so a fresh GetExtDevData must already hold both. Nothing from
        /// the reply is copied when it is null.
        /// </summary>
        public void GetExtDevData_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetExtDevData getExtensionDataReturn = new CDataStructGetListMember.GetExtDevData();

            getExtensionDataReturn.reqResult = reqResult;
            // Server type first; the extension number read later also needs reqID to be
            // registered.
            getExtensionDataReturn.ascId = CRequestIdController.GetServerType(reqID);
            getExtensionDataReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] reqResult: " + reqResult.ToString());            

            if (clsAbsReply != null)
            {
                // Every field re-casts the reply, so the reply must be a GetExtDevDataResult for
                // all of these reads. absentMessage in the reply becomes AbsentMessage in the
                // engine structure.
                getExtensionDataReturn.AbsentMessage = (clsAbsReply as GetExtDevDataResult).absentMessage;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] AbsentMessage: " + getExtensionDataReturn.AbsentMessage);

                getExtensionDataReturn.ExtensionGroup = (clsAbsReply as GetExtDevDataResult).ExtensionGroup;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] ExtensionGroup: " + getExtensionDataReturn.ExtensionGroup);

                getExtensionDataReturn.FwdDnd.extFwdDiallingNo = (clsAbsReply as GetExtDevDataResult).FwdDnd.extFwdDiallingNo;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] FwdDnd.extFwdDiallingNo: " + getExtensionDataReturn.FwdDnd.extFwdDiallingNo);

                getExtensionDataReturn.FwdDnd.extFwdStatus = (clsAbsReply as GetExtDevDataResult).FwdDnd.extFwdStatus;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] FwdDnd.extFwdStatus: " + getExtensionDataReturn.FwdDnd.extFwdStatus.ToString());

                // Unchecked enum conversion: an unnamed numeric value in the reply is stored as
                // that number.
                getExtensionDataReturn.FwdDnd.extType = (CDataStrucMain.ExtFwdDNDType)(clsAbsReply as GetExtDevDataResult).FwdDnd.extType;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] FwdDnd.extType: " + getExtensionDataReturn.FwdDnd.extType);

                getExtensionDataReturn.FwdDnd.intFwdDiallingNo = (clsAbsReply as GetExtDevDataResult).FwdDnd.intFwdDiallingNo;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] FwdDnd.intFwdDiallingNo: " + getExtensionDataReturn.FwdDnd.intFwdDiallingNo);

                getExtensionDataReturn.FwdDnd.intFwdStatus = (clsAbsReply as GetExtDevDataResult).FwdDnd.intFwdStatus;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] FwdDnd.intFwdStatus: " + getExtensionDataReturn.FwdDnd.intFwdStatus.ToString());

                // Same unchecked conversion into IntFwdDNDType.
                getExtensionDataReturn.FwdDnd.intType = (CDataStrucMain.IntFwdDNDType)(clsAbsReply as GetExtDevDataResult).FwdDnd.intType;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] FwdDnd.intType: " + getExtensionDataReturn.FwdDnd.intType);

                // The log label reads lcdColumn, but the value written is lcdColumns.
                getExtensionDataReturn.PhoneProperty.lcdColumns = (clsAbsReply as GetExtDevDataResult).PhoneProperty.lcdColumns;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.lcdColumn: " + getExtensionDataReturn.PhoneProperty.lcdColumns);

                getExtensionDataReturn.PhoneProperty.lcdRows = (clsAbsReply as GetExtDevDataResult).PhoneProperty.lcdRows;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.lcdRows: " + getExtensionDataReturn.PhoneProperty.lcdRows);

                getExtensionDataReturn.PhoneProperty.numberOfCokeys = (clsAbsReply as GetExtDevDataResult).PhoneProperty.numberOfCokeys;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.numberOfCokeys: " + getExtensionDataReturn.PhoneProperty.numberOfCokeys);

                getExtensionDataReturn.PhoneProperty.numberOfSoftKeys = (clsAbsReply as GetExtDevDataResult).PhoneProperty.numberOfSoftKeys;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.numberOfSoftKeys: " + getExtensionDataReturn.PhoneProperty.numberOfSoftKeys);

                getExtensionDataReturn.PhoneProperty.phoneCode = (clsAbsReply as GetExtDevDataResult).PhoneProperty.phoneCode;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.phoneCode: " + getExtensionDataReturn.PhoneProperty.phoneCode);

                // portType is converted to CDataStrucMain.PortType with an explicit cast, keeping
                // the numeric value whether or not PortType names it.
                getExtensionDataReturn.PhoneProperty.portType = (CDataStrucMain.PortType)(clsAbsReply as GetExtDevDataResult).PhoneProperty.portType;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.portType: " + getExtensionDataReturn.PhoneProperty.portType);

                getExtensionDataReturn.PhoneProperty.spPhone = (clsAbsReply as GetExtDevDataResult).PhoneProperty.spPhone;
                CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] PhoneProperty.spPhone: " + getExtensionDataReturn.PhoneProperty.spPhone);

                // Taken from the request table, not the reply, so it must precede
                // RemoveFunctionID.
                getExtensionDataReturn.extensionNumber = CRequestIdController.GetExtensionNumber(reqID);
                // The same extension number is copied into FwdDnd, so the nested forwarding data
                // can be used on its own without the outer object.
                getExtensionDataReturn.FwdDnd.extensionNumber = getExtensionDataReturn.extensionNumber;

                CDataStructGetListMember.AssocIncomGroup tmpAssocIncomGroup = null;
                // Associated incoming groups: each entry yields a new AssocIncomGroup holding the
                // single assocIncomGroup value, in reply order.
                foreach (AssocIncomGroup assocIncomGroupFor in (clsAbsReply as GetExtDevDataResult).listAssocIncomGroup)
                {
                    tmpAssocIncomGroup = new CDataStructGetListMember.AssocIncomGroup();

                    tmpAssocIncomGroup.assocIncomGroup = assocIncomGroupFor.assocIncomGroup;
                    CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] assocIncomGroup: " + assocIncomGroupFor.assocIncomGroup);

                    getExtensionDataReturn.listAssocIncomGroup.Add(tmpAssocIncomGroup);
                }

                CDataStructGetListMember.MessageWaiting tmpMessageWaiting = null;
                // Message waiting entries reuse the engine MessageWaiting type also used by
                // GetMessageWaiting_CallBack, copying only diallingNumber.
                foreach (MessageWaiting messageWaitingFor in (clsAbsReply as GetExtDevDataResult).listMessageWaiting)
                {
                    tmpMessageWaiting = new CDataStructGetListMember.MessageWaiting();

                    tmpMessageWaiting.diallingNumber = messageWaitingFor.diallingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetExtDevData_CallBack] diallingNumber: " + messageWaitingFor.diallingNumber);

                    getExtensionDataReturn.listMessageWaiting.Add(tmpMessageWaiting);
                }
            }

            // RequestFail or LinkResult releases reqID after every reqID-based lookup above has
            // run.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetExtDevDataReturn(getExtensionDataReturn);            
        }

        /// <summary>
        /// Park device reply: each entry carries areaNumber and parkDevID unchanged, and the list
        /// goes to m_GetParkDeviceReturn whatever the result.
        /// </summary>
        public void GetParkDevice_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetParkDevice getParkDeviceReturn = new CDataStructGetListMember.GetParkDevice();

            getParkDeviceReturn.reqResult = reqResult;
            // Read before the release of reqID below.
            getParkDeviceReturn.ascId = CRequestIdController.GetServerType(reqID);
            getParkDeviceReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetParkDevice_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetParkDevice_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ParkDevice tmpParkDeviceInfor = null;

                // Requires a GetParkDeviceResult; entries keep reply order.
                foreach (ParkDevice parkDeviceInfor in (clsAbsReply as GetParkDeviceResult).listParkDevice)
                {
                    tmpParkDeviceInfor = new CDataStructGetListMember.ParkDevice();

                    tmpParkDeviceInfor.areaNumber = parkDeviceInfor.areaNumber;
                    CEngineLog.writeInfo("[APIResponse][GetParkDevice_CallBack] areaNumber: " + parkDeviceInfor.areaNumber);

                    tmpParkDeviceInfor.parkDevID = parkDeviceInfor.parkDevID;
                    CEngineLog.writeInfo("[APIResponse][GetParkDevice_CallBack] parkDevID: " + parkDeviceInfor.parkDevID);

                    getParkDeviceReturn.listParkDevice.Add(tmpParkDeviceInfor);

                }
            }

            // Only RequestFail or LinkResult releases the request ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetParkDeviceReturn(getParkDeviceReturn);
        }

        /// <summary>
        /// Paging group reply: each entry carries deviceNumber and a status that is logged through
        /// ToString. The list goes to m_GetPagingGroupReturn.
        /// </summary>
        public void GetPagingGroup_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetPagingGroup getPagingGroupReturn = new CDataStructGetListMember.GetPagingGroup();

            getPagingGroupReturn.reqResult = reqResult;
            // Server type lookup before the possible release.
            getPagingGroupReturn.ascId = CRequestIdController.GetServerType(reqID);
            getPagingGroupReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetPagingGroup_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetPagingGroup_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.PagingGroup tmpPagingGroupInfor = null;

                // Requires a GetPagingGroupResult; any other reply type makes the as cast null.
                foreach (PagingGroup pagingGroupInfor in (clsAbsReply as GetPagingGroupResult).listPagingGroup)
                {
                    tmpPagingGroupInfor = new CDataStructGetListMember.PagingGroup();

                    tmpPagingGroupInfor.deviceNumber = pagingGroupInfor.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetPagingGroup_CallBack] deviceNumber: " + pagingGroupInfor.deviceNumber);

                    tmpPagingGroupInfor.status = pagingGroupInfor.status;
                    CEngineLog.writeInfo("[APIResponse][GetPagingGroup_CallBack] status: " + pagingGroupInfor.status.ToString());

                    getPagingGroupReturn.listPagingGroup.Add(tmpPagingGroupInfor);

                }
            }

            // The two terminal codes release reqID; others keep it registered.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetPagingGroupReturn(getPagingGroupReturn);
        }

        /// <summary>
        /// External pager reply: each entry carries deviceNumber, extensionNo and status. The
        /// entries are added to a list named listPagingGroup on the GetExternalPager return object,
        /// which goes to m_GetExternalPagerReturn.
        /// </summary>
        public void GetExternalPager_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetExternalPager getExternalPagerReturn = new CDataStructGetListMember.GetExternalPager();

            getExternalPagerReturn.reqResult = reqResult;
            // Read while reqID is still registered.
            getExternalPagerReturn.ascId = CRequestIdController.GetServerType(reqID);
            getExternalPagerReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetExternalPager_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetExternalPager_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ExternalPager tmpExternalPagerInfor = null;

                // Requires a GetExternalPagerResult; entries keep reply order.
                foreach (ExternalPager externalPagerInfor in (clsAbsReply as GetExternalPagerResult).listExternalPager)
                {
                    tmpExternalPagerInfor = new CDataStructGetListMember.ExternalPager();

                    tmpExternalPagerInfor.deviceNumber = externalPagerInfor.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetExternalPager_CallBack] deviceNumber: " + externalPagerInfor.deviceNumber);

                    tmpExternalPagerInfor.extensionNo = externalPagerInfor.extensionNo;
                    CEngineLog.writeInfo("[APIResponse][GetExternalPager_CallBack] extensionNo: " + externalPagerInfor.extensionNo);

                    tmpExternalPagerInfor.status = externalPagerInfor.status;
                    CEngineLog.writeInfo("[APIResponse][GetExternalPager_CallBack] status: " + externalPagerInfor.status.ToString());


                    // The target list is listPagingGroup even though the objects are ExternalPager
                    // entries.
                    getExternalPagerReturn.listPagingGroup.Add(tmpExternalPagerInfor);

                }
            }

            // Releases reqID only on RequestFail or LinkResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetExternalPagerReturn(getExternalPagerReturn);
        }

        /// <summary>
        /// Absent messages for many extensions in one reply. Unlike GetAbsentMessage_CallBack, each
        /// entry carries its own extNumber, so nothing but the server type comes from the request
        /// table. Each entry becomes a separate GetAbsentMessage object in listAbsentMessage.
        /// </summary>
        public void GetAllAbsentMessage_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetAllAbsentMessage getAllAbsentMessageReturn = new CDataStructGetListMember.GetAllAbsentMessage();

            getAllAbsentMessageReturn.reqResult = reqResult;
            // The only reqID-based lookup here; it precedes the release.
            getAllAbsentMessageReturn.ascId = CRequestIdController.GetServerType(reqID);
            getAllAbsentMessageReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetAllAbsentMessage_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetAllAbsentMessage_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.GetAbsentMessage tmpGetAbsentMessageInfo = null;
                
                // Requires a GetAbsentMessageListResult; its list is named AbsentMsgList and its
                // entries are GetAbsentMessageResult objects.
                foreach (GetAbsentMessageResult GetAbsentMessageInfosInfor in (clsAbsReply as GetAbsentMessageListResult).AbsentMsgList)
                {
                    tmpGetAbsentMessageInfo = new CDataStructGetListMember.GetAbsentMessage();

                    tmpGetAbsentMessageInfo.absentMessage = GetAbsentMessageInfosInfor.absentMessage;
                    CEngineLog.writeInfo("[APIResponse][GetAllAbsentMessage_CallBack] absentMessage: " + tmpGetAbsentMessageInfo.absentMessage);

                    // The reply entry's extNumber is stored as extensionNumber.
                    tmpGetAbsentMessageInfo.extensionNumber = GetAbsentMessageInfosInfor.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetAllAbsentMessage_CallBack] extensionNumber: " + tmpGetAbsentMessageInfo.extensionNumber);

                    tmpGetAbsentMessageInfo.umPresenceNo = GetAbsentMessageInfosInfor.umPresenceNo;
                    CEngineLog.writeInfo("[APIResponse][GetAllAbsentMessage_CallBack] umPresenceNo: " + tmpGetAbsentMessageInfo.umPresenceNo);

                    getAllAbsentMessageReturn.listAbsentMessage.Add(tmpGetAbsentMessageInfo);

                }
            }

            // The release rule differs from the callbacks above. RequestFail releases reqID, and
            // so does any non-null reply, whatever its result code. For example, a LinkResult with
            // a null reply keeps reqID registered, while a reply with a non-terminal code releases
            // it.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetAllAbsentMessageReturn(getAllAbsentMessageReturn);
        }

        /// <summary>
        /// Forward and DND state for many extensions. Each reply GetFwdDndResult becomes a separate
        /// engine GetFwdDnd, with its own extNumber copied into extensionNumber, so no extension
        /// number is read from the request table.
        /// </summary>
        public void GetAllFwdDnd_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetAllFwdDnd getAllFwdDndReturn = new CDataStructGetListMember.GetAllFwdDnd();

            getAllFwdDndReturn.reqResult = reqResult;
            // Only the server type depends on reqID here, and it is read before the release.
            getAllFwdDndReturn.ascId = CRequestIdController.GetServerType(reqID);
            getAllFwdDndReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.GetFwdDnd tmpGetFwdDnd = null;

                // Requires a GetFwdDNDListResult whose FwdDNDList holds GetFwdDndResult entries.
                foreach (GetFwdDndResult GetFwdDndInfosInfor in (clsAbsReply as GetFwdDNDListResult).FwdDNDList)
                {
                    tmpGetFwdDnd = new CDataStructGetListMember.GetFwdDnd();

                    tmpGetFwdDnd.extFwdDiallingNo = GetFwdDndInfosInfor.extFwdDiallingNo;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] extFwdDiallingNo: " + tmpGetFwdDnd.extFwdDiallingNo);

                    tmpGetFwdDnd.extFwdStatus = GetFwdDndInfosInfor.extFwdStatus;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] extFwdStatus: " + tmpGetFwdDnd.extFwdStatus.ToString());

                    // Same unchecked enum conversions as the single-extension callback: unnamed
                    // numeric values pass through as numbers.
                    tmpGetFwdDnd.extType = (CDataStrucMain.ExtFwdDNDType)GetFwdDndInfosInfor.extType;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] extType: " + tmpGetFwdDnd.extType);

                    tmpGetFwdDnd.intFwdDiallingNo = GetFwdDndInfosInfor.intFwdDiallingNo;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] intFwdDiallingNo: " + tmpGetFwdDnd.intFwdDiallingNo);

                    tmpGetFwdDnd.intFwdStatus = GetFwdDndInfosInfor.intFwdStatus;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] intFwdStatus: " + tmpGetFwdDnd.intFwdStatus.ToString());

                    tmpGetFwdDnd.intType = (CDataStrucMain.IntFwdDNDType)GetFwdDndInfosInfor.intType;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] intType: " + tmpGetFwdDnd.intType);

                    tmpGetFwdDnd.extensionNumber = GetFwdDndInfosInfor.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetAllFwdDnd_CallBack] extensionNumber: " + tmpGetFwdDnd.extensionNumber);

                    getAllFwdDndReturn.listFwdDnd.Add(tmpGetFwdDnd);

                }
            }

            // Releases reqID on RequestFail or on any non-null reply, regardless of reqResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetAllFwdDndReturn(getAllFwdDndReturn);
        }
        /// <summary>
        /// Wake-up settings for many extensions. Each entry becomes a
        /// CDataStrucServerInfor.GetSystemDataInfoWakeUp holding extNumber, bltime, hour, minute
        /// and schedule unchanged, collected in WakeUpList and raised through m_GetAllWakeupReturn.
        /// </summary>
        public void GetAllWakeup_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetAllWakeUpListResult getAllWakeupListReturn = new CDataStructGetListMember.GetAllWakeUpListResult();

            getAllWakeupListReturn.reqResult = reqResult;
            getAllWakeupListReturn.ascId = CRequestIdController.GetServerType(reqID);
            // The server type lookup precedes the release of reqID below.
            getAllWakeupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStrucServerInfor.GetSystemDataInfoWakeUp tmpWakeup = null;

                // Requires a GetWakeUpListResult; entries keep the reply's order.
                foreach (GetSystemDataInfoWakeUp GetSystemDataInfoWakeUpInfos in (clsAbsReply as GetWakeUpListResult).WakeUpList)
                {
                    tmpWakeup = new CDataStrucServerInfor.GetSystemDataInfoWakeUp();

                    tmpWakeup.extNumber = GetSystemDataInfoWakeUpInfos.extNumber;
                    // The log label is extensionNumber, but the field is extNumber.
                    CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] extensionNumber: " + tmpWakeup.extNumber);

                    tmpWakeup.bltime = GetSystemDataInfoWakeUpInfos.bltime;
                    CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] bltime: " + tmpWakeup.bltime.ToString());

                    tmpWakeup.hour = GetSystemDataInfoWakeUpInfos.hour;
                    CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] hour: " + tmpWakeup.hour);
                        
                    tmpWakeup.minute = GetSystemDataInfoWakeUpInfos.minute;
                    CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] minute: " + tmpWakeup.minute);

                    tmpWakeup.schedule = GetSystemDataInfoWakeUpInfos.schedule;
                    CEngineLog.writeInfo("[APIResponse][GetAllWakeup_CallBack] schedule: " + tmpWakeup.schedule);

                    getAllWakeupListReturn.WakeUpList.Add(tmpWakeup);
                }
            }

            // RequestFail or any non-null reply releases reqID; a null reply with any other result
            // keeps it registered.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetAllWakeupReturn(getAllWakeupListReturn);
        }

        /// <summary>
        /// Call log lock state for many extensions. The numeric iLock from each reply entry becomes
        /// the boolean bLock, and extNumber is copied unchanged. The list goes to
        /// m_GetAllCallLockLogReturn.
        /// </summary>
        public void GetAllCallLockLog_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetAllCallLockLogResult getAllCallLockLogReturn = new CDataStructGetListMember.GetAllCallLockLogResult();

            getAllCallLockLogReturn.reqResult = reqResult;
            getAllCallLockLogReturn.ascId = CRequestIdController.GetServerType(reqID);
            // Server type is taken before the possible release.
            getAllCallLockLogReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetAllCallLockLog_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetAllCallLockLog_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {

                CDataStrucServerInfor.GetSystemDataInfoCallLockLog tmpGetSystemDataInfoCallLockLog = null;

                // Requires a GetCallLogLockListResult; its list is named CallLogLockList.
                foreach (GetSystemDataInfoCallLockLog getSystemDataInfoCallLockLogListInfor in (clsAbsReply as GetCallLogLockListResult).CallLogLockList)
                {
                    tmpGetSystemDataInfoCallLockLog = new CDataStrucServerInfor.GetSystemDataInfoCallLockLog();
                    // Only exactly 0 maps to true; every other value maps to false. For example 0
                    // gives true, while 1 or -1 gives false.
                    if (getSystemDataInfoCallLockLogListInfor.iLock == 0)
                        tmpGetSystemDataInfoCallLockLog.bLock = true;
                    else
                        tmpGetSystemDataInfoCallLockLog.bLock = false;
                    // The raw iLock number is logged, not the converted bLock.
                    CEngineLog.writeInfo("[APIResponse][GetAllCallLockLog_CallBack] iLock: " + getSystemDataInfoCallLockLogListInfor.iLock);

                    tmpGetSystemDataInfoCallLockLog.extNumber = getSystemDataInfoCallLockLogListInfor.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetAllCallLockLog_CallBack] extNumber: " + getSystemDataInfoCallLockLogListInfor.extNumber);


                    getAllCallLockLogReturn.CallLogLockList.Add(tmpGetSystemDataInfoCallLockLog);

                }
            }

            // Releases on RequestFail or a non-null reply.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            CClientEngineClientIF.m_GetAllCallLockLogReturn(getAllCallLockLogReturn);
        }

        /// <summary>
        /// Remote lock state for many extensions, converted the same way as the call log lock
        /// reply: iLock 0 becomes bLock true and any other value false. extNumber is copied
        /// unchanged, and the list goes to m_GetAllRemoteLockReturn.
        /// </summary>
        public void GetAllRemoteLock_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetAllRemoteLockResult getAllremoteLockReturn = new CDataStructGetListMember.GetAllRemoteLockResult();

            getAllremoteLockReturn.reqResult = reqResult;
            getAllremoteLockReturn.ascId = CRequestIdController.GetServerType(reqID);
            // Read before the release of reqID.
            getAllremoteLockReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetAllRemoteLock_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetAllRemoteLock_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStrucServerInfor.GetSystemDataInfoRemoteLock tmpGetSystemDataInfoRemoteLock = null;

                // Requires a GetRemoteLockListResult with its RemoteLockList.
                foreach (GetSystemDataInfoRemoteLock getSystemDataInfoRemoteLockListInfor in (clsAbsReply as GetRemoteLockListResult).RemoteLockList)
                {
                    tmpGetSystemDataInfoRemoteLock = new CDataStrucServerInfor.GetSystemDataInfoRemoteLock();
                    // Exact comparison with 0: iLock 2 gives false, as does any other nonzero
                    // value.
                    if (getSystemDataInfoRemoteLockListInfor.iLock == 0)
                        tmpGetSystemDataInfoRemoteLock.bLock = true;
                    else
                        tmpGetSystemDataInfoRemoteLock.bLock = false;
                    CEngineLog.writeInfo("[APIResponse][GetAllRemoteLock_CallBack] iLock: " + getSystemDataInfoRemoteLockListInfor.iLock);
                    
                    tmpGetSystemDataInfoRemoteLock.extNumber = getSystemDataInfoRemoteLockListInfor.extNumber;
                    CEngineLog.writeInfo("[APIResponse][GetAllRemoteLock_CallBack] extNumber: " + getSystemDataInfoRemoteLockListInfor.extNumber);

                    getAllremoteLockReturn.RemoteLockList.Add(tmpGetSystemDataInfoRemoteLock);
                }
            }

            // RequestFail or a non-null reply releases the request ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetAllRemoteLockReturn(getAllremoteLockReturn);
        }

        /// <summary>
        /// Conference group list reply. No server type is set on this return object, only reqResult
        /// and reqId. Status and GroupMode are converted to engine enums with unchecked casts, and
        /// Originator is cast to Int32. The list goes to m_GetConfGroupListReturn.
        /// </summary>
        public void GetConfGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetConfGroupListResult getConfGroupListReturn = new CDataStructGetListMember.GetConfGroupListResult();
            getConfGroupListReturn.reqResult = reqResult;
            // No CRequestIdController lookup happens in this method, so the release below has
            // nothing to precede.
            getConfGroupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ConfGroup tmpConfGroup = null;

                // Requires a GetConfGroupListResult; its list is ConfGroupList.
                foreach (ConfGroupList confgroupListInfor in (clsAbsReply as GetConfGroupListResult).ConfGroupList)
                {
                    tmpConfGroup = new CDataStructGetListMember.ConfGroup();
                    tmpConfGroup.GroupNo = confgroupListInfor.GroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] GroupNo: " + confgroupListInfor.GroupNo);

                    tmpConfGroup.GroupName = confgroupListInfor.GroupName;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] GroupName: " + confgroupListInfor.GroupName);

                    // The numeric value is kept as is; a value with no named member in
                    // ConfGroupStatus is stored as that number.
                    tmpConfGroup.Status = (CDataStrucMain.ConfGroupStatus)confgroupListInfor.Status;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] Status: " + confgroupListInfor.Status);

                    // Explicit Int32 conversion: if Originator is a wider or floating type, the
                    // value may be truncated.
                    tmpConfGroup.Originator = (Int32)confgroupListInfor.Originator;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] Originator: " + confgroupListInfor.Originator);

                    tmpConfGroup.DialingNumber = confgroupListInfor.DialingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] DialingNumber: " + confgroupListInfor.DialingNumber);

                    // Unchecked conversion into GroupCallMode; the log shows the reply's original
                    // value.
                    tmpConfGroup.GroupMode = (CDataStrucMain.GroupCallMode)confgroupListInfor.GroupMode;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupList_CallBack] GroupMode: " + confgroupListInfor.GroupMode);

                    getConfGroupListReturn.ConfGroupList.Add(tmpConfGroup);
                }
            }
            // Releases on RequestFail or a non-null reply.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }            
            // raise event
            CClientEngineClientIF.m_GetConfGroupListReturn(getConfGroupListReturn);
        }

        /// <summary>
        /// Conference group member list reply: each entry carries GroupNo, Location and
        /// DialingNumber unchanged. As in the group list callback, the return object carries
        /// reqResult and reqId but no server type.
        /// </summary>
        public void GetConfGroupMemberList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetConfGroupMemberListResult getConfGroupMemberListReturn = new CDataStructGetListMember.GetConfGroupMemberListResult();
            getConfGroupMemberListReturn.reqResult = reqResult;
            getConfGroupMemberListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetConfGroupMemberList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetConfGroupMemberList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ConfGroupMemberList tmpConfGroupMemberList = null;

                // Requires a GetConfGroupMemberListResult whose list is named ConfGroupMemberList.
                foreach (ConfGroupMemberList confGroupMemberListInfor in (clsAbsReply as GetConfGroupMemberListResult).ConfGroupMemberList)
                {
                    tmpConfGroupMemberList = new CDataStructGetListMember.ConfGroupMemberList();
                    tmpConfGroupMemberList.GroupNo = confGroupMemberListInfor.GroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupMemberList_CallBack] GroupNo: " + confGroupMemberListInfor.GroupNo);

                    tmpConfGroupMemberList.Location = confGroupMemberListInfor.Location;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupMemberList_CallBack] Location: " + confGroupMemberListInfor.Location);

                    tmpConfGroupMemberList.DialingNumber = confGroupMemberListInfor.DialingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupMemberList_CallBack] DialingNumber: " + confGroupMemberListInfor.DialingNumber);
                    // Entries keep the reply's order and are not filtered.
                    getConfGroupMemberListReturn.ConfGroupMemberList.Add(tmpConfGroupMemberList);
                }
            }
            // RequestFail or a non-null reply releases the request ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetConfGroupMemberListReturn(getConfGroupMemberListReturn);
        }

        /// <summary>
        /// Class of service settings reply. Only reqResult is set on the return object, so the
        /// client cannot match it by reqId or server type. Each entry's cosNo and its nine
        /// enabled-flags are copied unchanged, and the list goes to m_GetCOSSettingListReturn.
        /// </summary>
        public void GetCOSSettingList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetCOSSettingListResult getCOSSettingListReturn = new CDataStructGetListMember.GetCOSSettingListResult();
            getCOSSettingListReturn.reqResult = reqResult;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.COSSettingList tmpCOSSettingList = null;

                // Requires a GetCOSSettingListResult; its list is cosSettingList on both the reply
                // and the return object.
                foreach (COSSettingList cosSettingListInfor in (clsAbsReply as GetCOSSettingListResult).cosSettingList)
                {
                    tmpCOSSettingList = new CDataStructGetListMember.COSSettingList();
                    tmpCOSSettingList.cosNo = cosSettingListInfor.cosNo;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] cosNo: " + cosSettingListInfor.cosNo);

                    tmpCOSSettingList.busyOverrideEnabled = cosSettingListInfor.busyOverrideEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] busyOverrideEnabled: " + cosSettingListInfor.busyOverrideEnabled);

                    tmpCOSSettingList.managerEnabled = cosSettingListInfor.managerEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] managerEnabled: " + cosSettingListInfor.managerEnabled);

                    tmpCOSSettingList.broadCastingOperationEnabled = cosSettingListInfor.broadCastingOperationEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] broadCastingOperationEnabled: " + cosSettingListInfor.broadCastingOperationEnabled);

                    tmpCOSSettingList.callMonitorEnabled = cosSettingListInfor.callMonitorEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] callMonitorEnabled: " + cosSettingListInfor.callMonitorEnabled);

                    tmpCOSSettingList.dndOverrideEnabled = cosSettingListInfor.dndOverrideEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] dndOverrideEnabled: " + cosSettingListInfor.dndOverrideEnabled);

                    tmpCOSSettingList.timeServiceSwitchEnabled = cosSettingListInfor.timeServiceSwitchEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] timeServiceSwitchEnabled: " + cosSettingListInfor.timeServiceSwitchEnabled);

                    tmpCOSSettingList.remoteOperationEnabled = cosSettingListInfor.remoteOperationEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] remoteOperationEnabled: " + cosSettingListInfor.remoteOperationEnabled);

                    tmpCOSSettingList.chatEnabled = cosSettingListInfor.chatEnabled;
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] chatEnabled: " + cosSettingListInfor.chatEnabled);
                    // Copied before it is logged, the same order as the other flags.
                    tmpCOSSettingList.CAICDGroupLogOutEnabled = cosSettingListInfor.CAICDGroupLogOutEnabled;
                    
                    CEngineLog.writeInfo("[APIResponse][GetCOSSettingList_CallBack] CAICDGroupLogOutEnabled: " + cosSettingListInfor.CAICDGroupLogOutEnabled);


                    getCOSSettingListReturn.cosSettingList.Add(tmpCOSSettingList);
                }

            }
            // Releases on RequestFail or any non-null reply.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetCOSSettingListReturn(getCOSSettingListReturn);
        }

        /// <summary>
        /// Centralized voice mail list reply: each entry carries device and vmName. Only reqResult
        /// is set on the return object, with no reqId or server type.
        /// </summary>
        public void GetCentralizedVMList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetCentralizedVMListResult getCentralizedVMListReturn = new CDataStructGetListMember.GetCentralizedVMListResult();
            getCentralizedVMListReturn.reqResult = reqResult;
            
            //Log
            CEngineLog.writeInfo("[APIResponse][GetCentralizedVMList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetCentralizedVMList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.CentralizedVMList tmpCentralizedVMList = null;

                // Requires a GetCentralizedVMListResult; entries keep reply order.
                foreach (CentralizedVMList centralizedVMListInfor in (clsAbsReply as GetCentralizedVMListResult).centralizedVMList)
                {
                    tmpCentralizedVMList = new CDataStructGetListMember.CentralizedVMList();
                    tmpCentralizedVMList.device = centralizedVMListInfor.device;
                    CEngineLog.writeInfo("[APIResponse][GetCentralizedVMList_CallBack] device: " + centralizedVMListInfor.device);

                    tmpCentralizedVMList.vmName = centralizedVMListInfor.vmName;
                    CEngineLog.writeInfo("[APIResponse][GetCentralizedVMList_CallBack] vmName: " + centralizedVMListInfor.vmName);

                    getCentralizedVMListReturn.centralizedVMList.Add(tmpCentralizedVMList);
                }
            }
            // RequestFail or a non-null reply releases reqID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetCentralizedVMListReturn(getCentralizedVMListReturn);
        }

        /// <summary>
        /// PBX number reply: a single string rather than a list. With a null reply pbxNumber is
        /// left as the structure was created, and only reqResult is set.
        /// </summary>
        public void GetPbxNumber_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetPbxNumberResult getPbxNumberReturn = new CDataStructGetListMember.GetPbxNumberResult();
            getPbxNumberReturn.reqResult = reqResult;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetPbxNumber_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetPbxNumber_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                // The reply must be a GetPBXNumberResult, spelled with upper-case PBX, unlike the
                // engine's GetPbxNumberResult.
                String inputPbxNumber = (clsAbsReply as GetPBXNumberResult).pbxNumber;
                CEngineLog.writeInfo("[APIResponse][GetPbxNumber_CallBack] pbxNumber: " + inputPbxNumber);
                getPbxNumberReturn.pbxNumber = inputPbxNumber;
            }
            // The release uses the non-null-reply rule.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetPbxNumberReturn(getPbxNumberReturn);
        }

        /// <summary>
        /// Conference group attendee reply: each attendee carries GroupNo, DialingNumber,
        /// memberType, membership flag, CallID and flow status. Only reqResult is set on the return
        /// object. The log lines use the tag GetConfGroupAttendeeListResult rather than the method
        /// name.
        /// </summary>
        public void GetConfGroupAttendeeList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            

            CDataStructGetListMember.GetConfGroupAttendeeListResult getConfGroupAttendeeListReturn = new CDataStructGetListMember.GetConfGroupAttendeeListResult();
            getConfGroupAttendeeListReturn.reqResult = reqResult;
            
            //Log
            CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.ConfGroupAttendee tmpConfGroupAttendeeList = null;

                // Requires a GetConfGroupAttendeeListResult; its list is
                // listConfGroupAttendeeList, while the return object's list is
                // ConfGroupAttendeeList.
                foreach (ConfGroupAttendeeList confGroupAttendeeListInfor in (clsAbsReply as GetConfGroupAttendeeListResult).listConfGroupAttendeeList)
                {
                    tmpConfGroupAttendeeList = new CDataStructGetListMember.ConfGroupAttendee();
                    tmpConfGroupAttendeeList.GroupNo = confGroupAttendeeListInfor.GroupNo;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] GroupNo: " + confGroupAttendeeListInfor.GroupNo);

                    tmpConfGroupAttendeeList.DialingNumber = confGroupAttendeeListInfor.DialingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] DialingNumber: " + confGroupAttendeeListInfor.DialingNumber);

                    // Unchecked conversion into ConfAttendeeMemberType; numeric values pass
                    // through unchanged.
                    tmpConfGroupAttendeeList.memberType = (CDataStrucMain.ConfAttendeeMemberType)confGroupAttendeeListInfor.memberType;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] memberType: " + confGroupAttendeeListInfor.memberType);

                    // blMember in the reply is stored as bMember.
                    tmpConfGroupAttendeeList.bMember = confGroupAttendeeListInfor.blMember;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] blMember: " + confGroupAttendeeListInfor.blMember);

                    tmpConfGroupAttendeeList.CallID = confGroupAttendeeListInfor.CallID;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] CallID: " + confGroupAttendeeListInfor.CallID);

                    // The reply's groupFlowStatus is stored as confFlowStatus through an unchecked
                    // cast to ConfFlowStatus.
                    tmpConfGroupAttendeeList.confFlowStatus = (CDataStrucMain.ConfFlowStatus)confGroupAttendeeListInfor.groupFlowStatus;
                    CEngineLog.writeInfo("[APIResponse][GetConfGroupAttendeeListResult] groupFlowStatus: " + confGroupAttendeeListInfor.groupFlowStatus);

                    getConfGroupAttendeeListReturn.ConfGroupAttendeeList.Add(tmpConfGroupAttendeeList);
                }
            }
            // RequestFail or a non-null reply releases the request ID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || (clsAbsReply != null))
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }
            // raise event
            CClientEngineClientIF.m_GetConfGroupAttendeeListReturn(getConfGroupAttendeeListReturn);
        }

        /// <summary>
        /// UM group list reply: each entry's diallingNumber becomes dialingNumber and memberName is
        /// copied. Unlike most callbacks, the call to m_GetUMGroupListReturn is wrapped so an
        /// exception from it does not leave this method.
        /// </summary>
        public void GetUMGroupList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetUMGroupList getUMGroupListReturn = new CDataStructGetListMember.GetUMGroupList();

            getUMGroupListReturn.reqResult = reqResult;
            // Read before the release of reqID.
            getUMGroupListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getUMGroupListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetUMGroupList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetUMGroupList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.UMGroupList tmpUMList = null;

                // Requires a GetUMGroupListResult; the reply list is listUmGroupList with a
                // lower-case m, its entries are UMGroup, and the loop variable is named
                // VMListInfor.
                foreach (UMGroup VMListInfor in (clsAbsReply as GetUMGroupListResult).listUmGroupList)
                {
                    tmpUMList = new CDataStructGetListMember.UMGroupList();

                    tmpUMList.dialingNumber = VMListInfor.diallingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetUMGroupList_CallBack] diallingNumber: " + VMListInfor.diallingNumber);

                    tmpUMList.memberName = VMListInfor.memberName;
                    CEngineLog.writeInfo("[APIResponse][GetUMGroupList_CallBack] memberName: " + VMListInfor.memberName);

                    getUMGroupListReturn.listUMGroupList.Add(tmpUMList);
                }
            }

            // Uses the LinkResult release rule, not the non-null-reply rule of the callbacks just
            // above.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            try
            {
                // Only this call is guarded. Any exception it raises is written to the info log
                // with writeInfo and not rethrown, so the caller of this callback returns
                // normally. An exception in the copy loop above still propagates.
                CClientEngineClientIF.m_GetUMGroupListReturn(getUMGroupListReturn);
            }
            catch (Exception e)
            {
                CEngineLog.writeInfo(String.Format("[APIResponse][GetUMGroupList_CallBack]: {0}", e.ToString()));
            }
        }

        /// <summary>
        /// UM group member reply: dialingNumber is copied and grpDiallingNumber becomes
        /// grpDialingNumber. The call to m_GetUMGroupMemberReturn is guarded the same way as in the
        /// UM group list callback.
        /// </summary>
        public void GetUMGroupMember_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            //callback call
            CDataStructGetListMember.GetUMGroupMember getUMMemberListReturn = new CDataStructGetListMember.GetUMGroupMember();

            getUMMemberListReturn.reqResult = reqResult;
            // Server type is taken before the possible release.
            getUMMemberListReturn.ascId = CRequestIdController.GetServerType(reqID);
            getUMMemberListReturn.reqId = reqID;

            //Log
            CEngineLog.writeInfo("[APIResponse][GetUMGroupMember_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetUMGroupMember_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.UMGroupMember tmpUMGroupMemberList = null;

                // Requires a GetUMGroupMemberResult; entries keep reply order.
                foreach (UMGroupMember UMGroupMemberListInfor in (clsAbsReply as GetUMGroupMemberResult).listUMGroupMember)
                {
                    tmpUMGroupMemberList = new CDataStructGetListMember.UMGroupMember();

                    tmpUMGroupMemberList.dialingNumber = UMGroupMemberListInfor.dialingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetUMGroupMember_CallBack] dialingNumber: " + UMGroupMemberListInfor.dialingNumber);

                    tmpUMGroupMemberList.grpDialingNumber = UMGroupMemberListInfor.grpDiallingNumber;
                    CEngineLog.writeInfo("[APIResponse][GetUMGroupMember_CallBack] grpDiallingNumber: " + UMGroupMemberListInfor.grpDiallingNumber);

                    getUMMemberListReturn.listUMGroupMember.Add(tmpUMGroupMemberList);

                }
            }

            // RequestFail or LinkResult releases reqID before the guarded call.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            try
            {
                // Exceptions from this call are logged through writeInfo and swallowed; the
                // request ID has already been handled by then.
                CClientEngineClientIF.m_GetUMGroupMemberReturn(getUMMemberListReturn);
            }
            catch (Exception e)
            {
                CEngineLog.writeInfo(String.Format("[APIResponse][GetUMGroupMember_CallBack]: {0}", e.ToString()));
            }
        }

        /// <summary>
        /// Network interface device reply. Each device gets deviceNumber, locationID and status
        /// from the reply, plus a coNo looked up in the own-server extension collector by device
        /// number. Devices missing from that collector, or every device when the collector is null,
        /// get an empty coNo. The result goes to m_GetNetworkInterfaceDeviceList inside a guard
        /// that logs any exception to the error log.
        /// </summary>
        public void GetNetworkInterfaceDeviceList_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult, CClsAbstractReply clsAbsReply)
        {
            CDataStructGetListMember.GetNetworkInterfaceDeviceList retNetworkInterfaceDeviceList = new CDataStructGetListMember.GetNetworkInterfaceDeviceList();
            retNetworkInterfaceDeviceList.reqResult = reqResult;
            // Read before the release of reqID below.
            retNetworkInterfaceDeviceList.ascId = CRequestIdController.GetServerType(reqID);
            retNetworkInterfaceDeviceList.reqId = reqID;
            CEngineLog.writeInfo("[APIResponse][GetNetworkInterfaceDeviceList_CallBack] reqID: " + reqID.ToString());
            CEngineLog.writeInfo("[APIResponse][GetNetworkInterfaceDeviceList_CallBack] reqResult: " + reqResult.ToString());

            if (clsAbsReply != null)
            {
                CDataStructGetListMember.NetworkInterfaceDevice tmpNetworkInterfaceDevice = null;

                // Declared outside the loop and reset at the start of every pass.
                string coNo = string.Empty;

                // Requires a GetNetworkInterfaceDeviceListResult; entries keep reply order.
                foreach (NetworkInterfaceDevice networkInterfaceDevice in (clsAbsReply as GetNetworkInterfaceDeviceListResult).listNetworkInterfaceDevice)
                {
                    tmpNetworkInterfaceDevice = new CDataStructGetListMember.NetworkInterfaceDevice();
                    // Without this reset, a device missing from the collector would inherit the
                    // coNo of the device before it. For example, device "101" mapped to 5 followed
                    // by an unmapped "999" gives "5" then "", not "5" twice.
                    coNo = string.Empty;

                    tmpNetworkInterfaceDevice.deviceNumber = networkInterfaceDevice.deviceNumber;
                    CEngineLog.writeInfo("[APIResponse][GetNetworkInterfaceDeviceList_CallBack] deviceNumber: " + networkInterfaceDevice.deviceNumber);

                    tmpNetworkInterfaceDevice.locationID = networkInterfaceDevice.locationID;
                    CEngineLog.writeInfo("[APIResponse][GetNetworkInterfaceDeviceList_CallBack] locationID: " + networkInterfaceDevice.locationID);

                    // The null check comes first, so ContainsKey is never called on a null
                    // collector. The collector is fetched again for each use: up to three times
                    // per device.
                    if ((PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(CDataStrucServerInfor.serverType.ownServer) != null)
                        && PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(CDataStrucServerInfor.serverType.ownServer).ContainsKey(tmpNetworkInterfaceDevice.deviceNumber))
                    {
                        // The value stored for this device number is turned into text with
                        // ToString, whatever type the collector holds.
                        coNo = PBXExtensionNumberCollector.GetInstance.GetExtensionCollector(CDataStrucServerInfor.serverType.ownServer)[tmpNetworkInterfaceDevice.deviceNumber].ToString();
                    }

                    tmpNetworkInterfaceDevice.coNo = coNo;
                    CEngineLog.writeInfo("[APIResponse][GetNetworkInterfaceDeviceList_CallBack] coNo: " + tmpNetworkInterfaceDevice.coNo);

                    tmpNetworkInterfaceDevice.status = networkInterfaceDevice.status;
                    CEngineLog.writeInfo("[APIResponse][GetNetworkInterfaceDeviceList_CallBack] status: " + networkInterfaceDevice.status.ToString());

                    retNetworkInterfaceDeviceList.listNetworkInterfaceDevice.Add(tmpNetworkInterfaceDevice);

                }
            }

            // Uses the LinkResult rule for releasing reqID.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            // raise event
            try
            {
                // Guarded: an exception from this call is written through CErrorLog.writeError,
                // not the info log used by the UM callbacks, and is not rethrown.
                CClientEngineClientIF.m_GetNetworkInterfaceDeviceList(retNetworkInterfaceDeviceList);
            }
            catch (Exception e)
            {
                CErrorLog.writeError("[APIResponse][GetNetworkInterfaceDeviceList_CallBack]" + e.ToString());
            }
        }
    }
}
