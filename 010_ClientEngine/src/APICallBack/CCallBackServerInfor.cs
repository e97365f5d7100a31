/*
 * Turns replies and events from the KXCstaAPI server-information calls into CDataStrucServerInfor
 * result objects and hands each one to a matching CClientEngineClientIF member. Each reply handler
 * copies the result code, looks up ascId from the request id through CRequestIdController, logs
 * what it copied, and then calls RemoveFunctionID. The set handlers and
 * GetCAServerVersion_CallBack do that on every outcome. Most get handlers do it only on
 * RequestFail or LinkResult, so a RequestComplete reply leaves the id registered. The missed-call
 * handler is the one stateful path: it collects records in a field across replies, and a page of
 * 50 or more triggers another fetch instead of a forward. The event handlers take no request id,
 * and the ones that copy data still forward an unfilled result when the event is null.
 */
using System;
using System.Collections.Generic;
using ClientEngine.Controller;
using KXCstaAPI;
using LoggerIF;
using ClientEngine.DataStructure;

namespace ClientEngine.APICallBack
{
    /// <summary>
    /// Holds one public handler per API reply or event. The handlers share no instance state except
    /// m_GetCAServerMissedCallResult, so every method other than GetCAServerMissedCall_CallBack
    /// gives the same output for the same input, whatever was called before it.
    /// </summary>
    class CCallBackServerInfor
    {
        /// <summary>
        /// Completes a set request for the common contact list. There is no reply body, so the
        /// forwarded object carries only the result code and the ascId looked up for reqID. The id
        /// is removed whatever reqResult is, unlike most of the get handlers below.
        /// </summary>
        public void SetCAServerComContactList_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            // A new result object is built for every reply, so nothing from an earlier call can
            // leak into this one.
            CDataStrucServerInfor.SetCAServerComContactList resultInfo = new CDataStrucServerInfor.SetCAServerComContactList();
            resultInfo.reqResult = reqResult;

            // The lookup uses reqID before RemoveFunctionID is called with the same id a few lines
            // down. If the lookup were moved after the removal, it would run against an id that
            // has already been removed.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            // The reqID and reqResult log pair is written before removal and forwarding. An
            // exception thrown further down still leaves these two lines in the engine log.
            CEngineLog.writeInfo("[APIResponse][SetCAServerComContactList] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerComContactList] reqResult: " + reqResult);

            // Called on every outcome here. By the time the client member below runs, the removal
            // has already happened.
            CRequestIdController.RemoveFunctionID(reqID);

            // This is a direct call with no try/catch. If the client side throws, the exception
            // leaves this handler, unlike the guarded forward in GetCAServerVersion_CallBack.
            CClientEngineClientIF.m_SetCAServerComContactListReturn(resultInfo);
        }

        /// <summary>
        /// Same flow as the contact-list setter: build the result, copy reqResult, look up ascId,
        /// log, remove the id, then forward to the function-list client member.
        /// </summary>
        public void SetCAServerFunctionList_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetCAServerFunctionList resultInfo = new CDataStrucServerInfor.SetCAServerFunctionList();
            resultInfo.reqResult = reqResult;

            // ascId comes from the request id table, not from the reply, because this callback
            // receives only the id and a result code.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetCAServerFunctionList] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerFunctionList] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAServerFunctionListReturn(resultInfo);
        }

        /// <summary>
        /// Finishes setting the Exchange schedule keyword list. The flow is the same as the other
        /// setters, but the forward goes through m_SetExchangeScheduleKeywordList_Result and the
        /// result type is SetExchangeScheduleKeywordResult.
        /// </summary>
        public void SetExchangeScheduleKeywordList_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetExchangeScheduleKeywordResult resultInfo = new CDataStrucServerInfor.SetExchangeScheduleKeywordResult();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetExchangeScheduleKeywordList_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetExchangeScheduleKeywordList_CallBack] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            // The client receives a SetExchangeScheduleKeywordResult, not a type named after the
            // list. Callers matching on the result type must use that name.
            CClientEngineClientIF.m_SetExchangeScheduleKeywordList_Result(resultInfo);
        }

        /// <summary>
        /// Completes the web logon security setter, with no reply data beyond reqResult. The id is
        /// removed unconditionally before the client is told.
        /// </summary>
        public void SetCAServerWebLogonSecurity_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetCAServerWebLogonSecurity resultInfo = new CDataStrucServerInfor.SetCAServerWebLogonSecurity();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetCAServerWebLogonSecurity] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerWebLogonSecurity] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAServerWebLogonSecurityReturn(resultInfo);
        }

        /// <summary>
        /// Completes the user profile setter. Only the outcome and ascId reach the client. Any
        /// profile values the client sent are not echoed back here.
        /// </summary>
        public void SetCAServerUserProfile_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetCAServerUserProfile resultInfo = new CDataStrucServerInfor.SetCAServerUserProfile();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetCAServerUserProfile] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerUserProfile] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAServerUserProfileReturn(resultInfo);
        }

        /// <summary>
        /// Unlike the plain setters, this one also stores reqId and derives FailureType from both
        /// reqResult and the errInfor body. The client therefore gets the id that failed and a
        /// failure classification, not just the raw result code.
        /// </summary>
        public void SetSystemDataInfoWakeUp_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult,
                            CClsAbstractResult errInfor)
        {
            CDataStrucServerInfor.SetSystemDataInfoWakeUp resultInfo = new CDataStrucServerInfor.SetSystemDataInfoWakeUp();
            resultInfo.reqResult = reqResult;
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            // reqId is copied so the client can match this outcome to the request it issued. The
            // plain setters above do not fill it.
            resultInfo.reqId = reqID;

            CEngineLog.writeInfo("[APIResponse][SetSystemDataInfoWakeUp] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetSystemDataInfoWakeUp] reqResult: " + reqResult);
            // errInfor is handed over without a null check. How a missing error body maps to a
            // FailureType is therefore decided entirely inside
            // CCommonHelper.GetUniversalFailureType.
            resultInfo.FailureType = CCommonHelper.GetInstance.GetUniversalFailureType(reqResult, errInfor);

            // Removal follows the failure classification. That helper receives only reqResult and
            // errInfor, so it does not depend on the id still being registered.
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetSystemDataInfoWakeUpReturn(resultInfo);
        }

        /// <summary>
        /// Same shape as the wake-up setter: reqId, ascId and a FailureType from
        /// GetUniversalFailureType are filled in, then the id is removed and the remote-lock client
        /// member is called.
        /// </summary>
        public void SetSystemDataInfoRemoteLock_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult errInfor)
        {
            CDataStrucServerInfor.SetSystemDataInfoRemoteLock resultInfo = new CDataStrucServerInfor.SetSystemDataInfoRemoteLock();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;
            CEngineLog.writeInfo("[APIResponse][SetCAServerUserProfile] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerUserProfile] reqResult: " + reqResult);
            // FailureType is computed from the pair (reqResult, errInfor), so two replies with the
            // same result code but different error bodies can classify differently.
            resultInfo.FailureType = CCommonHelper.GetInstance.GetUniversalFailureType(reqResult, errInfor);
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetSystemDataInfoRemoteLockReturn(resultInfo);
        }

        /// <summary>
        /// Completes a password-clear request using the same reqId plus FailureType pattern as the
        /// wake-up and remote-lock setters.
        /// </summary>
        public void SetSystemDataPasswordClear_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult, CClsAbstractResult errInfor)
        {
            CDataStrucServerInfor.SetSystemDataPasswordClear resultInfo = new CDataStrucServerInfor.SetSystemDataPasswordClear();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;
            CEngineLog.writeInfo("[APIResponse][SetSystemDataPasswordClear] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetSystemDataPasswordClear] reqResult: " + reqResult);
            // The classification is computed before removal and forwarding, so it is already
            // present on resultInfo when the client member reads it.
            resultInfo.FailureType = CCommonHelper.GetInstance.GetUniversalFailureType(reqResult, errInfor);
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetSystemDataPasswordClearReturn(resultInfo);
        }

        /// <summary>
        /// Completes the function-name setter. Only the outcome and ascId are forwarded, and the id
        /// is removed regardless of success.
        /// </summary>
        public void SetCAServerFunctionName_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetCAServerFunctionName resultInfo = new CDataStrucServerInfor.SetCAServerFunctionName();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetCAServerFunctionName] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerFunctionName] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAServerFunctionNameReturn(resultInfo);
        }

        /// <summary>
        /// Completes the schedule-list setter with the same build, look up, log, remove, forward
        /// sequence as the other setters.
        /// </summary>
        public void SetCAServerScheduleList_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetCAServerScheduleList resultInfo = new CDataStrucServerInfor.SetCAServerScheduleList();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetCAServerScheduleList] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerScheduleList] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAServerScheduleListReturn(resultInfo);
        }

        /// <summary>
        /// Completes the LDAP info list setter. Like the other setters, it carries no reply body
        /// and removes the id on every result.
        /// </summary>
        public void SetCAServerLdapInfoList_CallBack(int reqID,
                            CDataStrucMain.RequestCommonResult reqResult)
        {
            CDataStrucServerInfor.SetCAServerLdapInfoList resultInfo = new CDataStrucServerInfor.SetCAServerLdapInfoList();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][SetCAServerLdapInfoList] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][SetCAServerLdapInfoList] reqResult: " + reqResult);

            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_SetCAServerLdapInfoListReturn(resultInfo);
        }

        /// <summary>
        /// Reports the outcome of a login verification to the client. Only reqResult and ascId are
        /// placed on the CAServerVerifyLogin result.
        /// </summary>
        public void CAServerVerifyLogin_CallBack(int reqID, CDataStrucMain.RequestCommonResult reqResult,
                                                    CClsAbstractResult absResult)
        {
            // Console.WriteLine writes to standard output, separate from the CEngineLog entries
            // below, so this line appears only where a console is attached.
            Console.WriteLine("[CAServerVerifyLogin]CAServerVerifyLogin_CallBack");

            CDataStrucServerInfor.CAServerVerifyLogin resultInfo = new CDataStrucServerInfor.CAServerVerifyLogin();
            resultInfo.reqResult = reqResult;
            
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][CAServerVerifyLogin_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][CAServerVerifyLogin_CallBack] reqResult: " + reqResult);

            // The id is removed unconditionally, as in the setters, before the client learns the
            // outcome.
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CAServerVerifyLoginReturn(resultInfo);
        }

        /// <summary>
        /// When a reply body arrives, the result code passed on is derived from its failureType.
        /// Without one, the reqResult argument is passed on.
        /// </summary>
        public void CAServerCOSManagerSetting_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult,
                                                    CClsAbstractResult absResult)
        {
            // This trace goes to standard output, not to the engine log.
            Console.WriteLine("[CAServerVerifyLogin]CAServerCOSManagerSetting_CallBack");

            CDataStrucServerInfor.CAServerCOSManagerSetting resultInfo = new CDataStrucServerInfor.CAServerCOSManagerSetting();            
            // ascId is first taken from the request id table and, when a body arrives, overwritten
            // by the body's asscID further down. The reply's own value wins whenever there is one.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            // This is the value forwarded when absResult is null. A body replaces it with a code
            // derived from failureType.
            resultInfo.reqResult = reqResult;
            CEngineLog.writeInfo("[APIResponse][CAServerCOSManagerSetting_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][CAServerCOSManagerSetting_CallBack] reqResult: " + reqResult);

            // Without a reply body, reqResult keeps the value of the argument.
            if (absResult != null)
            {
                // absResult is cast to GetCOSResult without a type check, so any other
                // CClsAbstractResult subtype here throws InvalidCastException. For example,
                // failureType 0 gives RequestComplete, while any other value, such as 5, gives
                // RequestFail, even when the reqResult argument said RequestComplete.
                if (((GetCOSResult)absResult).failureType == 0)
                   resultInfo.reqResult = CDataStrucMain.RequestCommonResult.RequestComplete;
                else
                    resultInfo.reqResult = CDataStrucMain.RequestCommonResult.RequestFail;
                // cosEnabled and cosSettingID are set only when a body exists. Without one, the
                // client sees whatever the new result object was constructed with.
                resultInfo.cosEnabled = ((GetCOSResult)absResult).cosEnabled;
                resultInfo.cosSettingID = ((GetCOSResult)absResult).cosSettingID;

                // The field name differs between the two sides: the reply's asscID lands in ascId,
                // replacing the table lookup from above.
                resultInfo.ascId = ((GetCOSResult)absResult).asscID;
            }
            
            // Removal happens whether or not a body arrived, so a COS reply is treated as the
            // final answer for its id.
            CRequestIdController.RemoveFunctionID(reqID);

            CClientEngineClientIF.m_CAServerCOSManagerSettingReturn(resultInfo);
        }

        /// <summary>
        /// Fetches the common contact list into a data table held by the result object.
        /// InitDataTable is called once, then AddRecord once per contact in reply order.
        /// </summary>
        public void GetCAServerComContactList(int reqID, 
                                            CDataStrucMain.RequestCommonResult reqResult, 
                                            CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerComContactList resultInfo = new CDataStrucServerInfor.GetCAServerComContactList ();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            // reqId is kept on the result so the client can tell which fetch this list belongs to.
            resultInfo.reqId = reqID;

            CEngineLog.writeInfo("[APIResponse][GetCAServerComContactList_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerComContactList_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // InitDataTable runs only when a body is present. A reply without a body forwards
                // the object with its table as the constructor left it.
                resultInfo.InitDataTable();
                // The reply is cast to GetCAServerCommContactListResult without a type check. An
                // empty CommContact collection leaves the freshly initialised table with no
                // records.
                foreach (ServerCommContact comContactInfo in ((GetCAServerCommContactListResult)clsAbsReply).CommContact)
                {
                    resultInfo.AddRecord(comContactInfo);
                    // Only phoneOffice is logged per contact, not the whole record.
                    CEngineLog.writeInfo("[APIResponse][GetCAServerComContactList_CallBack] phoneOffice: " + comContactInfo.phoneOffice);
                }
            }

            // Removal happens only on RequestFail or LinkResult. After RequestComplete the id
            // stays registered, so a later reply carrying the same reqID can still be looked up by
            // GetServerType.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerComContactListReturn(resultInfo);
        }

        /// <summary>
        /// Copies a full user profile from GetCAServerUserProfileResult into the engine's
        /// structure, one member at a time, and logs each member. Each bl-prefixed flag is copied
        /// next to its value instead of being used to skip that value, so the client decides what
        /// the flags mean.
        /// </summary>
        public void GetCAServerUserProfile(int reqID,
                                                CDataStrucMain.RequestCommonResult reqResult, 
                                                CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerUserProfile resultInfo = new CDataStrucServerInfor.GetCAServerUserProfile();
            resultInfo.reqResult = reqResult;
            resultInfo.reqId = reqID; //1061388ddt00001
            // ascId is looked up here, before the conditional removal at the end of the method.
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerUserProfile] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerUserProfile] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // The cast has no type check. A reply of another CClsAbstractReply subtype throws
                // InvalidCastException before anything is copied.
                GetCAServerUserProfileResult result = (GetCAServerUserProfileResult)clsAbsReply;

                // Each member is assigned and then logged. If an assignment or its log line throws
                // partway through, the remaining members are never copied and the client member at
                // the end is not reached.
                resultInfo.address = result.address;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] address: " + result.address);
                resultInfo.bladdress = result.bladdress;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] bladdress: " + result.bladdress.ToString());
                resultInfo.blcaMode = result.blcaMode;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blcaMode: " + result.blcaMode.ToString());
                resultInfo.blcaStatus = result.blcaStatus;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blcaStatus: " + result.blcaStatus.ToString());
                resultInfo.blchangeProfile = result.blchangeProfile;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blchangeProfile: " + result.blchangeProfile.ToString());
                resultInfo.blchangeSpeedial = result.blchangeSpeedial;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blchangeSpeedial: " + result.blchangeSpeedial.ToString());
                resultInfo.blcompanyName = result.blcompanyName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blcompanyName: " + result.blcompanyName.ToString());
                resultInfo.blcontactName = result.blcontactName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blcontactName: " + result.blcontactName.ToString());
                resultInfo.bldepartment = result.bldepartment;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] bldepartment: " + result.bldepartment.ToString());
                resultInfo.blemailAddress = result.blemailAddress;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blemailAddress: " + result.blemailAddress.ToString());
                resultInfo.blfax = result.blfax;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blfax: " + result.blfax.ToString());
                resultInfo.blfirstName = result.blfirstName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blfirstName: " + result.blfirstName.ToString());
                resultInfo.bllastName = result.bllastName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] bllastName: " + result.bllastName.ToString());
                resultInfo.blmemo = result.blmemo;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blmemo: " + result.blmemo.ToString());
                resultInfo.blnwkDepartmentNo = result.blnwkDepartmentNo;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blnwkDepartmentNo: " + result.blnwkDepartmentNo.ToString());
                resultInfo.blphoneHome = result.blphoneHome;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blphoneHome: " + result.blphoneHome.ToString());
                resultInfo.blphoneMobile = result.blphoneMobile;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blphoneMobile: " + result.blphoneMobile.ToString());
                resultInfo.blphoneSecretary = result.blphoneSecretary;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blphoneSecretary: " + result.blphoneSecretary.ToString());
                resultInfo.blpostalCode = result.blpostalCode;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blpostalCode: " + result.blpostalCode.ToString());
                resultInfo.blsection = result.blsection;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blsection: " + result.blsection.ToString());
                resultInfo.blurl1st = result.blurl1st;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blurl1st: " + result.blurl1st.ToString());
                resultInfo.blurl2nd = result.blurl2nd;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blurl2nd: " + result.blurl2nd.ToString());
                resultInfo.blurl3rd = result.blurl3rd;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blurl3rd: " + result.blurl3rd.ToString());
                resultInfo.bluserAdministrator = result.bluserAdministrator;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] bluserAdministrator: " + result.bluserAdministrator.ToString());
                resultInfo.blvmNo = result.blvmNo;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blvmNo: " + result.blvmNo.ToString());
                resultInfo.caMode = result.caMode;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] caMode: " + result.caMode);
                resultInfo.caStatus = result.caStatus;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] caStatus: " + result.caStatus);
                resultInfo.companyName = result.companyName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] companyName: " + result.companyName);
                resultInfo.contactName = result.contactName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] contactName: " + result.contactName);
                resultInfo.department = result.department;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] department: " + result.department);
                resultInfo.emailAddress = result.emailAddress;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] emailAddress: " + result.emailAddress);
                resultInfo.fax = result.fax;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] fax: " + result.fax);
                resultInfo.firstName = result.firstName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] firstName: " + result.firstName);
                resultInfo.lastName = result.lastName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] lastName: " + result.lastName);
                resultInfo.memo = result.memo;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] memo: " + result.memo);
                resultInfo.nwkDepartmentNo = result.nwkDepartmentNo;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] nwkDepartmentNo: " + result.nwkDepartmentNo);
                // The password is copied into the result but written to the log only as asterisks.
                // Keep it masked if this logging is changed.
                resultInfo.password = result.password;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] password: ******");
                resultInfo.phoneHome = result.phoneHome;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] phoneHome: " + result.phoneHome);
                resultInfo.phoneMobile = result.phoneMobile;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] phoneMobile: " + result.phoneMobile);
                resultInfo.phoneOffice = result.phoneOffice;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] phoneOffice: " + result.phoneOffice);
                resultInfo.phoneSecretary = result.phoneSecretary;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] phoneSecretary: " + result.phoneSecretary);
                resultInfo.postalCode = result.postalCode;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] postalCode: " + result.postalCode);
                resultInfo.section = result.section;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] section: " + result.section);
                resultInfo.url1st = result.url1st;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] url1st: " + result.url1st);
                resultInfo.url2nd = result.url2nd;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] url2nd: " + result.url2nd);
                resultInfo.url3rd = result.url3rd;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] url3rd: " + result.url3rd);
                resultInfo.userAdministrator = result.userAdministrator;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] section: " + result.userAdministrator);
                // vmNo arrives as a string and is parsed into an int field. int.TryParse writes 0
                // when parsing fails, so "1234" gives 1234 while "", "12a" or null gives 0. The
                // returned success flag is discarded, so 0 is ambiguous.
                int.TryParse(result.vmNo, out resultInfo.vmNo);
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] vmNo: " + result.vmNo);

                // The image and ring file flags and names follow the same paired pattern: each bl
                // flag is copied next to its value, with no filtering.
                resultInfo.blimageFileUseFlag = result.blimageFileUseFlag;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blimageFileUseFlag: " + result.blimageFileUseFlag.ToString());
                resultInfo.imageFileUseFlag = result.imageFileUseFlag;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] imageFileUseFlag: " + result.imageFileUseFlag.ToString());
                resultInfo.blimageFileName = result.blimageFileName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blimageFileName: " + result.blimageFileName.ToString());
                resultInfo.imageFileName = result.imageFileName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] imageFileName: " + result.imageFileName);
                resultInfo.blringFileUseFlag = result.blringFileUseFlag;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blringFileUseFlag: " + result.blringFileUseFlag.ToString());
                resultInfo.ringFileUseFlag = result.ringFileUseFlag;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] ringFileUseFlag: " + result.ringFileUseFlag.ToString());
                resultInfo.blringFileName = result.blringFileName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blringFileName: " + result.blringFileName.ToString());
                resultInfo.ringFileName = result.ringFileName;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] ringFileName: " + result.ringFileName);
                resultInfo.blextensionArea = result.blextensionArea;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blextensionArea: " + result.blextensionArea.ToString());
                // extensionArea is filled member by member and never assigned as a whole. If its
                // type is a class, the result's constructor must create it, or this line throws.
                resultInfo.extensionArea.length = result.extensionArea.length;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.length: " + result.extensionArea.length);
                resultInfo.extensionArea.type = result.extensionArea.type;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.type: " + result.extensionArea.type);
                resultInfo.extensionArea.version = result.extensionArea.version;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.version: " + result.extensionArea.version);
                resultInfo.extensionArea.presenceWindow.blextension = result.extensionArea.presenceWindow.blextension;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.presenceWindow.blextension: " + result.extensionArea.presenceWindow.blextension.ToString());
                // This is an explicit int conversion of duration. If the source type is wider than
                // int, out-of-range values are not rejected here in the default unchecked context.
                resultInfo.extensionArea.presenceWindow.duration = (int)result.extensionArea.presenceWindow.duration;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.presenceWindow.duration: " + result.extensionArea.presenceWindow.duration);
                resultInfo.extensionArea.presenceWindow.extensionNo = result.extensionArea.presenceWindow.extensionNo;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.presenceWindow.extensionNo: " + result.extensionArea.presenceWindow.extensionNo);
                // The API enum is cast to CDataStrucServerInfor.ContactType by numeric value. Both
                // enums must keep matching underlying numbers, and an API value with no
                // counterpart still casts without error.
                resultInfo.extensionArea.presenceWindow.contactType = (CDataStrucServerInfor.ContactType)result.extensionArea.presenceWindow.contactType;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] extensionArea.presenceWindow.contactType: " + result.extensionArea.presenceWindow.contactType);
                resultInfo.blEmailToSMS = result.blEmailToSMS;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blEmailToSMS: " + result.blEmailToSMS.ToString());
                // A null EmailToSMS is replaced with String.Empty on the reply object itself
                // before copying, so neither the result nor the log line sees null. An empty
                // string is simply reassigned to itself.
                if (String.IsNullOrEmpty(result.EmailToSMS))
                    result.EmailToSMS = String.Empty;
                resultInfo.EmailToSMS = result.EmailToSMS;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] EmailToSMS: " + result.EmailToSMS);
                resultInfo.blServerEnableExchangeScheduleIntegration = result.blServerEnableExchangeScheduleIntegration;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blServerEnableExchangeScheduleIntegration: " + result.blServerEnableExchangeScheduleIntegration.ToString());
                resultInfo.blUserEnableExchangeScheduleIntegration = result.blUserEnableExchangeScheduleIntegration;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blUserEnableExchangeScheduleIntegration: " + result.blUserEnableExchangeScheduleIntegration.ToString());
                resultInfo.blExchangeUserAccount = result.blExchangeUserAccount;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] blExchangeUserAccount: " + result.blExchangeUserAccount.ToString());
                // The names differ across sides: the reply's ExchangeUserAccount is stored in
                // strExchangeUserAccount.
                resultInfo.strExchangeUserAccount = result.ExchangeUserAccount;
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] strExchangeUserAccount: " + result.ExchangeUserAccount);
                // This prints the ascId looked up from the request id table earlier, not a value
                // carried by the reply.
                CEngineLog.writeInfo("[APIResponse][getCAServerUserProfileResult] ascId: " + resultInfo.ascId);
            }

            // The id is kept on RequestComplete and removed on RequestFail or LinkResult, the same
            // rule as the other get handlers.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerUserProfileReturn(resultInfo);
        }

        /// <summary>
        /// Converts the network department list, one new ServerDepartment per reply entry, appended
        /// to serverDepartmentList in reply order. An empty Department collection forwards an empty
        /// list.
        /// </summary>
        public void GetCAServerNetworkDepartment_CallBack(int reqID, 
                                                CDataStrucMain.RequestCommonResult reqResult,
                                                CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerNetworkDepartment resultInfo = new CDataStrucServerInfor.GetCAServerNetworkDepartment();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            // reqId is copied so the client can pair this list with its request.
            resultInfo.reqId = reqID;

            CEngineLog.writeInfo("[APIResponse][GetCAServerNetworkDepartment_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerNetworkDepartment_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // Declared outside the loop but reassigned to a fresh object on every pass, so
                // each list entry is a distinct instance and later entries never overwrite earlier
                // ones.
                CDataStrucServerInfor.ServerDepartment department = null;
                foreach (ServerDepartment item in ((GetCAServerNwtDepartmentResult)clsAbsReply).Department)
                {
                    department = new CDataStrucServerInfor.ServerDepartment();
                    department.departmentName = item.departmentName;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerNetworkDepartment_CallBack] departmentName: " + item.departmentName);
                    department.iLocation = item.iLocation;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerNetworkDepartment_CallBack] iLocation: " + item.iLocation);
                    // Only Add is called, so serverDepartmentList must already exist on a newly
                    // constructed result.
                    resultInfo.serverDepartmentList.Add(department);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerNetworkDepartmentReturn(resultInfo);
        }

        /// <summary>
        /// Converts the voice-mail info list into ServerVMInfo entries, appended to
        /// listServerVMInfo in reply order.
        /// </summary>
        public void GetCAServerVMInfo_CallBack(int reqID, 
                                                CDataStrucMain.RequestCommonResult reqResult,
                                                CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerVMInfo resultInfo = new CDataStrucServerInfor.GetCAServerVMInfo();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;

            CEngineLog.writeInfo("[APIResponse][GetCAServerVMInfo_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerVMInfo_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                CDataStrucServerInfor.ServerVMInfo vmInfo = null;
                // The reply is cast to GetCAServerVMInfoResult without a type check, and its
                // listVMInfoList is iterated directly.
                foreach (VMInfoList item in ((GetCAServerVMInfoResult)clsAbsReply).listVMInfoList)
                {
                    vmInfo = new CDataStrucServerInfor.ServerVMInfo();
                    vmInfo.ipAddress = item.ipAddress;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerVMInfo_CallBack] ipAddress: " + item.ipAddress);
                    vmInfo.vmNumber = item.vmNumber;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerVMInfo_CallBack] vmNumber: " + item.vmNumber);
                    // vmName is stored with trailing whitespace removed, so "Main VM   " becomes
                    // "Main VM", while the log line below prints the untrimmed value. A null
                    // vmName makes TrimEnd throw NullReferenceException.
                    vmInfo.vmName = item.vmName.TrimEnd();
                    CEngineLog.writeInfo("[APIResponse][GetCAServerVMInfo_CallBack] vmName: " + item.vmName);
                    // Each entry is a new ServerVMInfo, so list elements do not share state.
                    resultInfo.listServerVMInfo.Add(vmInfo);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerVMInfoReturn(resultInfo);
        }

        /// <summary>
        /// Converts each CAFunction in the reply into the engine's CAFunction and appends it to
        /// serverFunctionList. Every value is copied together with its bl flag, and nothing is
        /// filtered by those flags.
        /// </summary>
        public void GetCAServerFunctionList_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult, 
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerFunctionList resultInfo = new CDataStrucServerInfor.GetCAServerFunctionList();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // A fresh CAFunction is created for every item, so the variable declared here
                // never carries values from one entry into the next.
                CDataStrucServerInfor.CAFunction functionInfo = null;
                foreach (CAFunction item in ((GetCAServerFunctionListResult)clsAbsReply).functionList)
                {
                    functionInfo = new CDataStrucServerInfor.CAFunction();
                    functionInfo.absentMessage = item.absentMessage;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] absentMessage: " + item.absentMessage);
                    functionInfo.absentMsgType = item.absentMsgType;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] absentMsgType: " + item.absentMsgType);
                    functionInfo.blabsentMessage = item.blabsentMessage;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blabsentMessage: " + item.blabsentMessage.ToString());
                    functionInfo.blchangeForward = item.blchangeForward;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blchangeForward: " + item.blchangeForward.ToString());
                    // The four availability flags for chat and the home, mobile, office and
                    // secretary phones are copied as-is. The event handler
                    // CAServerContactAvailabilityEvent forwards the same set of flags when they
                    // change later.
                    functionInfo.blChatAvailable = item.blChatAvailable;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blChatAvailable: " + item.blChatAvailable.ToString());
                    functionInfo.blfeatureNumber = item.blfeatureNumber;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blfeatureNumber: " + item.blfeatureNumber.ToString());
                    functionInfo.blfeatureNumberSet = item.blfeatureNumberSet;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blfeatureNumberSet: " + item.blfeatureNumberSet.ToString());
                    functionInfo.blforBothCalls = item.blforBothCalls;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blforBothCalls: " + item.blforBothCalls.ToString());
                    functionInfo.blforwardDnExt = item.blforwardDnExt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blforwardDnExt: " + item.blforwardDnExt.ToString());
                    functionInfo.blforwardDnInt = item.blforwardDnInt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blforwardDnInt: " + item.blforwardDnInt.ToString());
                    functionInfo.blforwardingTypeExt = item.blforwardingTypeExt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blforwardingTypeExt: " + item.blforwardingTypeExt.ToString());
                    functionInfo.blforwardingTypeInt = item.blforwardingTypeInt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blforwardingTypeInt: " + item.blforwardingTypeInt.ToString());
                    functionInfo.blPHomeAvailable = item.blPHomeAvailable;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blPHomeAvailable: " + item.blPHomeAvailable.ToString());
                    functionInfo.blPMobileAvailable = item.blPMobileAvailable;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blPMobileAvailable: " + item.blPMobileAvailable.ToString());
                    functionInfo.blPOfficeAvailable = item.blPOfficeAvailable;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blPOfficeAvailable: " + item.blPOfficeAvailable.ToString());
                    functionInfo.blPSecretaryAvailable = item.blPSecretaryAvailable;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] blPSecretaryAvailable: " + item.blPSecretaryAvailable.ToString());
                    functionInfo.changeForward = item.changeForward;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] changeForward: " + item.changeForward.ToString());
                    functionInfo.featureNumber = item.featureNumber;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] featureNumber: " + item.featureNumber);
                    functionInfo.featureNumberSet = item.featureNumberSet;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] featureNumberSet: " + item.featureNumberSet.ToString());
                    functionInfo.forBothCalls = item.forBothCalls;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] forBothCalls: " + item.forBothCalls.ToString());
                    functionInfo.forwardDnExt = item.forwardDnExt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] forwardDnExt: " + item.forwardDnExt);
                    functionInfo.forwardDnInt = item.forwardDnInt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] forwardDnInt: " + item.forwardDnInt);
                    functionInfo.forwardingTypeExt = item.forwardingTypeExt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] forwardingTypeExt: " + item.forwardingTypeExt);
                    functionInfo.forwardingTypeInt = item.forwardingTypeInt;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] forwardingTypeInt: " + item.forwardingTypeInt);
                    functionInfo.functionName = item.functionName;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] functionName: " + item.functionName);
                    functionInfo.locationNo = item.locationNo;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionList_CallBack] locationNo: " + item.locationNo);
                    // blUMMode and umPresenceNo are copied without a matching log line, unlike the
                    // members above.
                    functionInfo.blUMMode = item.blUMMode;
                    functionInfo.umPresenceNo = item.umPresenceNo;
                    resultInfo.serverFunctionList.Add(functionInfo);
                }
            }

            // The conditional removal keeps the id registered after RequestComplete, the same rule
            // as the other list handlers.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerFunctionListReturn(resultInfo);
        }

        /// <summary>
        /// Converts the schedule list. Two list-wide values are copied once, then each schedule's
        /// start and end times are copied component by component into new ServerScheduleList
        /// entries.
        /// </summary>
        public void GetCAServerScheduleList_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult, 
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerScheduleList resultInfo = new CDataStrucServerInfor.GetCAServerScheduleList();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // blendFunction and endFunctionName describe the list as a whole, so they are set
                // once outside the per-schedule loop and are not logged.
                resultInfo.blendFunction = ((GetCAServerScheduleListResult)clsAbsReply).blendFunction;
                resultInfo.endFunctionName = ((GetCAServerScheduleListResult)clsAbsReply).endFunctionName;
                // A new ServerScheduleList is created per item inside the loop, so this shared
                // variable never makes two list entries point at one object.
                CDataStrucServerInfor.ServerScheduleList scheduleInfo = null;
                foreach (ServerScheduleList item in ((GetCAServerScheduleListResult)clsAbsReply).ScheduleList)
                {
                    scheduleInfo = new CDataStrucServerInfor.ServerScheduleList();
                    scheduleInfo.blendTime = item.blendTime;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] blendTime: " + item.blendTime.ToString());
                    // endTime is filled one component at a time into the entry's existing time
                    // member. A reply time of 23:59:30 sets hour 23, minute 59 and second 30 in
                    // three separate assignments, with no validation.
                    scheduleInfo.endTime.day = item.endTime.day;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.day: " + item.endTime.day);
                    scheduleInfo.endTime.hour = item.endTime.hour;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.hour: " + item.endTime.hour);
                    scheduleInfo.endTime.millisec = item.endTime.millisec;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.millisec: " + item.endTime.millisec);
                    scheduleInfo.endTime.mindiff = item.endTime.mindiff;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.mindiff: " + item.endTime.mindiff);
                    scheduleInfo.endTime.minute = item.endTime.minute;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.minute: " + item.endTime.minute);
                    scheduleInfo.endTime.month = item.endTime.month;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.month: " + item.endTime.month);
                    scheduleInfo.endTime.second = item.endTime.second;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.second: " + item.endTime.second);
                    scheduleInfo.endTime.utc = item.endTime.utc;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.utc: " + item.endTime.utc);
                    scheduleInfo.endTime.year = item.endTime.year;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] endTime.year: " + item.endTime.year);
                    scheduleInfo.functionName = item.functionName;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] functionName: " + item.functionName);
                    scheduleInfo.scheduleNo = item.scheduleNo;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] scheduleNo: " + item.scheduleNo);
                    // startTime is copied the same way as endTime. No check ensures that the start
                    // comes before the end.
                    scheduleInfo.startTime.day = item.startTime.day;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.day: " + item.startTime.day);
                    scheduleInfo.startTime.hour = item.startTime.hour;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.hour: " + item.startTime.hour);
                    scheduleInfo.startTime.millisec = item.startTime.millisec;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.millisec: " + item.startTime.millisec);
                    scheduleInfo.startTime.mindiff = item.startTime.mindiff;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.mindiff: " + item.startTime.mindiff);
                    scheduleInfo.startTime.minute = item.startTime.minute;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.minute: " + item.startTime.minute);
                    scheduleInfo.startTime.month = item.startTime.month;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.month: " + item.startTime.month);
                    scheduleInfo.startTime.second = item.startTime.second;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.second: " + item.startTime.second);
                    scheduleInfo.startTime.utc = item.startTime.utc;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.utc: " + item.startTime.utc);
                    scheduleInfo.startTime.year = item.startTime.year;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerScheduleList_CallBack] startTime.year: " + item.startTime.year);
                    // Entries go into ScheduleList in reply order, so the client sees the server's
                    // ordering.
                    resultInfo.ScheduleList.Add(scheduleInfo);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerScheduleListReturn(resultInfo);
        }

        /// <summary>
        /// Reads the wake-up setting of one extension and forwards it. The extension number comes
        /// from the request id table, not from the reply body.
        /// </summary>
        public void GetSystemDataInfoWakeUp_CallBack(int reqID, 
                                            CDataStrucMain.RequestCommonResult reqResult,
                                            CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetSystemDataInfoWakeUp resultInfo = new CDataStrucServerInfor.GetSystemDataInfoWakeUp();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // The reply is cast to the KXCstaAPI GetSystemDataInfoWakeUp type. That type
                // shares its simple name with the CDataStrucServerInfor result type, which is why
                // the result is always written fully qualified.
                GetSystemDataInfoWakeUp result = (GetSystemDataInfoWakeUp)clsAbsReply;

                // extNumber is taken from CRequestIdController for reqID, not from the reply. The
                // lookup runs here, before the conditional removal further down.
                resultInfo.extNumber = CRequestIdController.GetExtensionNumber(reqID);
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] extensionNumber: " + resultInfo.extNumber);
                resultInfo.bltime = result.bltime;
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] bltime: " + result.bltime.ToString());
                // hour and minute are copied unchanged, with no range check, along with the bltime
                // flag and the schedule value.
                resultInfo.hour = result.hour;
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] hour: " + result.hour);
                resultInfo.minute = result.minute;
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] minute: " + result.minute);
                resultInfo.schedule = result.schedule;
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoWakeUp_CallBack] schedule: " + result.schedule);
            }

            // On RequestComplete the id, and with it the stored extension number, stays
            // registered. It is removed only on RequestFail or LinkResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemDataInfoWakeUpReturn(resultInfo);
        }

        /// <summary>
        /// Reads the call-lock state of an extension and turns the API's integer into a bool on the
        /// result.
        /// </summary>
        public void GetSystemDataInfoCallLockLog_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult,
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetSystemDataInfoCallLockLog resultInfo = new CDataStrucServerInfor.GetSystemDataInfoCallLockLog();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoCallLockLog] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoCallLockLog] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                GetSystemDataInfoCallLockLog result = (GetSystemDataInfoCallLockLog)clsAbsReply;

                // iLock is mapped to a bool with 0 as the only true value: iLock 0 gives bLock
                // true, while 1 or any other number gives false.
                if (result.iLock == 0)
                {
                    resultInfo.bLock = true;
                }
                else
                {
                    resultInfo.bLock = false;
                }
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoCallLockLog] iLock: " + result.iLock);
                // The extension number comes from the request id table, so this lookup must stay
                // ahead of the removal below.
                resultInfo.extNumber = CRequestIdController.GetExtensionNumber(reqID);
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoCallLockLog] extNumber: " + resultInfo.extNumber);
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemDataInfoCallLockLogReturn(resultInfo);
        }

        /// <summary>
        /// Same conversion as the call-lock handler, but for the remote-lock state. It forwards
        /// through m_GetSystemDataInfoRemoteLockReturn.
        /// </summary>
        public void GetSystemDataInfoRemoteLock_CallBack(int reqID, 
                                            CDataStrucMain.RequestCommonResult reqResult,
                                            CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetSystemDataInfoRemoteLock resultInfo = new CDataStrucServerInfor.GetSystemDataInfoRemoteLock();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoRemoteLock_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoRemoteLock_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                GetSystemDataInfoRemoteLock result = (GetSystemDataInfoRemoteLock)clsAbsReply;

                // The mapping is the same as the call-lock handler: iLock 0 gives bLock true, and
                // any non-zero value gives false.
                if (result.iLock == 0)
                {
                    resultInfo.bLock = true;
                }
                else
                {
                    resultInfo.bLock = false;
                }
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoRemoteLock_CallBack] iLock: " + result.iLock);
                // extNumber is looked up by reqID, not read from the reply body.
                resultInfo.extNumber = CRequestIdController.GetExtensionNumber(reqID);
                CEngineLog.writeInfo("[APIResponse][GetSystemDataInfoRemoteLock_CallBack] extensionNumber: " + resultInfo.extNumber);
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetSystemDataInfoRemoteLockReturn(resultInfo);
        }

        #region MissedCall
        /// <summary>
        /// Collects missed-call records across the successive replies of one fetch. It is created
        /// on the first reply, reused while pages keep arriving, and set back to null only in a
        /// call that removed the request id.
        /// </summary>
        CDataStrucServerInfor.GetCAServerMissedCall m_GetCAServerMissedCallResult;
        /// <summary>
        /// Handles one reply in a missed-call fetch. RequestComplete forwards the current
        /// collection and keeps everything. LinkResult with a body appends its records, then either
        /// requests another page and returns, or removes the id, forwards and resets. LinkResult
        /// without a body, and any other result, remove the id, forward and reset.
        /// </summary>
        public void GetCAServerMissedCall_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult, 
                                                    CClsAbstractReply clsAbsReply)
        {
            // The collection object is created on the first reply of a fetch and kept across later
            // replies, which is what lets several pages add up to one list.
            if (m_GetCAServerMissedCallResult == null)
            {
                m_GetCAServerMissedCallResult = new CDataStrucServerInfor.GetCAServerMissedCall();
            }
            // Records whether this call removed the id. Only then is the collection dropped after
            // forwarding, so a RequestComplete reply keeps the same object for the pages that
            // follow.
            bool removeResult = false;
            // reqResult and ascId are overwritten on every reply, so the forwarded object carries
            // the values from the latest reply, not the first.
            m_GetCAServerMissedCallResult.reqResult = reqResult;
            m_GetCAServerMissedCallResult.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] reqResult: " + reqResult);

            // RequestComplete skips this whole block: nothing is appended, the id stays
            // registered, and the collection is forwarded as it stands.
            if (reqResult != CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                if (reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // A LinkResult without a body ends the fetch. The id is removed, and whatever
                    // earlier pages collected is forwarded and then dropped.
                    if (clsAbsReply == null)
                    {
                        CRequestIdController.RemoveFunctionID(reqID);
                        removeResult = true;
                    }
                    else
                    {
                        CDataStrucServerInfor.ServerMissedCall missedCallInfo = null;
                        // The reply is cast to GetCAServerMissedCallResult without a check, and
                        // its MissedCall records are appended after those of earlier pages.
                        foreach (ServerMissedCall item in ((GetCAServerMissedCallResult)clsAbsReply).MissedCall)
                        {
                            missedCallInfo = new CDataStrucServerInfor.ServerMissedCall();
                            missedCallInfo.blcallerName = item.blcallerName;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] blcallerName: " + item.blcallerName.ToString());
                            missedCallInfo.blcallerNumber = item.blcallerNumber;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] blcallerNumber: " + item.blcallerNumber.ToString());
                            missedCallInfo.blcallFor = item.blcallFor;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] blcallFor: " + item.blcallFor.ToString());
                            missedCallInfo.blconnectionDuration = item.blconnectionDuration;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] blconnectionDuration: " + item.blconnectionDuration.ToString());
                            missedCallInfo.blmemo = item.blmemo;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] blmemo: " + item.blmemo.ToString());
                            missedCallInfo.blringingTime = item.blringingTime;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] blringingTime: " + item.blringingTime.ToString());

                            missedCallInfo.callCondition = item.callCondition;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] callCondition: " + item.callCondition);
                            missedCallInfo.callerName = item.callerName;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] callerName: " + item.callerName);
                            // A "0" is prefixed only when there is a memo, there is a caller
                            // number, the call type is neither NONE nor H323, and the number does
                            // not already start with "0". For example, "312345" with such a call
                            // type becomes "0312345", while "0312345" or an H323 call stays
                            // unchanged.
                            if (item.blmemo
                                && item.blcallerNumber
                                && item.memo.additionalData.CallType != KXCstaAPI.CallType.CALLTYPE_NONE
                                && item.memo.additionalData.CallType != KXCstaAPI.CallType.CALLTYPE_H323
                                && !item.callerNumber.StartsWith("0"))
                                missedCallInfo.callerNumber = string.Format("0{0}", item.callerNumber);
                            else
                                missedCallInfo.callerNumber = item.callerNumber;

                            // This logs the number as received, so it can differ from the stored
                            // callerNumber by the added leading "0".
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] callerNumber: " + item.callerNumber);
                            missedCallInfo.callFor = item.callFor;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] callFor: " + item.callFor);
                            missedCallInfo.connectionDuration = item.connectionDuration;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] connectionDuration: " + item.connectionDuration);
                            // Both connection times go through TimeInfoConvertor, which copies
                            // each component and writes its own log lines.
                            missedCallInfo.connectionEnd = TimeInfoConvertor(item.connectionEnd);
                            missedCallInfo.connectionStart = TimeInfoConvertor(item.connectionStart);
                            missedCallInfo.kind = item.kind;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] kind: " + item.kind);
                            missedCallInfo.memo.additionalData.blnetworkCallFlag = item.memo.additionalData.blnetworkCallFlag;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] memo.additionalData.blnetworkCallFlag: " + item.memo.additionalData.blnetworkCallFlag.ToString());
                            missedCallInfo.memo.additionalData.bltrunkGroupMember = item.memo.additionalData.bltrunkGroupMember;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] memo.additionalData.bltrunkGroupMember: " + item.memo.additionalData.bltrunkGroupMember.ToString());
                            // The API CallType is cast to CDataStrucServerInfor.ContactType by
                            // numeric value, the same cast used for the profile contactType, so
                            // both enums must agree on their numbers.
                            missedCallInfo.memo.additionalData.CallType = (CDataStrucServerInfor.ContactType)item.memo.additionalData.CallType;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] memo.additionalData.contact_type: " + item.memo.additionalData.CallType);
                            missedCallInfo.memo.additionalData.trunkGroupMember = item.memo.additionalData.trunkGroupMember;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] memo.additionalData.trunkGroupMember: " + item.memo.additionalData.trunkGroupMember);
                            missedCallInfo.memo.additionalData.callerDeviceNumber = item.memo.additionalData.callerDeviceNo;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] memo.additionalData.callerDeviceNumber: " + item.memo.additionalData.callerDeviceNo);
                            missedCallInfo.memo.version = item.memo.version;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] memo.version: " + item.memo.version);
                            missedCallInfo.ringingTime = item.ringingTime;
                            CEngineLog.writeInfo("[APIResponse][GetCAServerMissedCall_CallBack] ringingTime: " + item.ringingTime);

                            // Records are appended to the shared collection, not to a per-reply
                            // list. Pages of 50, 50 and then 12 end as one object holding 112
                            // records.
                            m_GetCAServerMissedCallResult.listMissedCall.Add(missedCallInfo);
                        }
                        // The check uses the count of this reply only, not the running total. With
                        // 50 or more entries, another page is requested with a null argument, and
                        // the method returns before removing the id or forwarding, so the records
                        // wait in the field.
                        if (((GetCAServerMissedCallResult)clsAbsReply).MissedCall.Count >= 50)
                        {
                            // 達到 50 筆
                            CClientEngineClientIF.GetCAServerMissedCall(null);
                            return;
                        }
                        // A page of fewer than 50 is taken as the last one. The id is removed, and
                        // the flag makes the collection drop after it is forwarded.
                        CRequestIdController.RemoveFunctionID(reqID);
                        removeResult = true;
                    }
                }
                else
                {
                    // Any result other than RequestComplete or LinkResult, such as RequestFail,
                    // ends the fetch with whatever was collected so far.
                    CRequestIdController.RemoveFunctionID(reqID);
                    removeResult = true;
                }
            }

            // The same object can be forwarded more than once. After a RequestComplete forward,
            // later pages keep adding to the instance the client already received.
            CClientEngineClientIF.m_GetCAServerMissedCallReturn(m_GetCAServerMissedCallResult);
            // The field is replaced with null, not emptied. A reference the client kept from this
            // forward is therefore not cleared when the next fetch starts with a new object.
            if (removeResult)
                m_GetCAServerMissedCallResult = null;
        }
        #endregion MissedCall

        /// <summary>
        /// Lists the other CA servers known to this one and numbers them. Each ServerInfo entry
        /// gets its own AscId from a counter, not from the request id table.
        /// </summary>
        public void GetCAServerOtherCAServersInfo_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult,
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerOtherCAServersInfo resultInfo = new CDataStrucServerInfor.GetCAServerOtherCAServersInfo();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                CDataStrucServerInfor.OtherCAServersInfo otherCAServerInfo = null;
                // cnt numbers the servers from 1 in reply order and becomes each entry's AscId, so
                // three servers get AscId 1, 2 and 3. This index is independent of the ascId
                // looked up for the request.
                int cnt = 1;
                foreach (OtherCAServersInfo item in ((GetCAServerOtherCAServersInfoResult)clsAbsReply).OtherCAServers)
                {
                    otherCAServerInfo = new CDataStrucServerInfor.OtherCAServersInfo();
                    otherCAServerInfo.bCAServerFeatureNo = item.bCAServerFeatureNo;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] bCAServerFeatureNo: " + item.bCAServerFeatureNo.ToString());
                    otherCAServerInfo.CAServerFeatureNo = item.CAServerFeatureNo;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] CAServerFeatureNo: " + item.CAServerFeatureNo);
                    otherCAServerInfo.CAServerIPAddress = item.CAServerIPAddress;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] CAServerIPAddress: " + item.CAServerIPAddress);
                    // The login password is stored on the result but logged only as asterisks.
                    otherCAServerInfo.CAServerLoginPassword = item.CAServerLoginPassword;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] CAServerLoginPassword: ******");
                    otherCAServerInfo.CAServerName = item.CAServerName;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] CAServerName: " + item.CAServerName);
                    otherCAServerInfo.CAServerPortNo = item.CAServerPortNo;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerOtherCAServersInfo_CallBack] CAServerPortNo: " + item.CAServerPortNo);
                    otherCAServerInfo.AscId = cnt;
                    resultInfo.listOtherCAServers.Add(otherCAServerInfo);
                    // The counter advances only after the entry is added, so the first entry gets
                    // 1, not 0.
                    cnt++;
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerOtherCAServersInfoReturn(resultInfo);
        }

        /// <summary>
        /// Converts the function-name list into ServerFunctionName entries, each holding a name and
        /// its Location, in reply order.
        /// </summary>
        public void GetCAServerFunctionName_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult, 
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerFunctionName resultInfo = new CDataStrucServerInfor.GetCAServerFunctionName();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionName] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionName] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                CDataStrucServerInfor.ServerFunctionName functionName = null;
                // The reply is cast to GetCAServerFunctionNameResult without a check. An empty
                // FunctionName collection forwards an empty functionNameList.
                foreach (ServerFunctionName item in ((GetCAServerFunctionNameResult)clsAbsReply).FunctionName)
                {
                    functionName = new CDataStrucServerInfor.ServerFunctionName();
                    functionName.functionName = item.functionName;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionName] functionName: " + item.functionName);
                    functionName.Location = item.Location;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerFunctionName] Location: " + item.Location);
                    resultInfo.functionNameList.Add(functionName);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerFunctionNameReturn(resultInfo);
        }

        /// <summary>
        /// Copies the dial-modification settings: the scalar options plus a table of per-location
        /// rows for added and removed digits.
        /// </summary>
        public void GetCAServerDialModification_CallBack(int reqID, 
                                                CDataStrucMain.RequestCommonResult reqResult, 
                                                CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerDialModification resultInfo = new CDataStrucServerInfor.GetCAServerDialModification();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // The cast has no type check. A reply of another type throws before any dial
                // settings are copied.
                GetCAServerDialModResult result = (GetCAServerDialModResult)clsAbsReply;

                resultInfo.dialMod.blotherAddedNumber = result.DialMod.blotherAddedNumber;
                CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] blotherAddedNumber: " + result.DialMod.blotherAddedNumber.ToString());

                // foreach over result.DialMod.dialModTable throws NullReferenceException if the
                // reply's table is null, before the scalar settings after the loop are copied.
                foreach (StDialModTable item in result.DialMod.dialModTable)
                {
                    // The target list is created on the first row only, so a reply with no rows
                    // leaves dialModTable as the result's constructor set it, which may be null.
                    if (resultInfo.dialMod.dialModTable == null)
                    {
                        resultInfo.dialMod.dialModTable = new List<CDataStrucServerInfor.DialModTable>();
                    }

                    CDataStrucServerInfor.DialModTable dialModTableInfo = new CDataStrucServerInfor.DialModTable();

                    dialModTableInfo.addedNumber = item.addedNumber;
                    // The row values themselves are not logged separately. The log line receives
                    // the reply's table object for every row.
                    CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] dialModTable: " + result.DialMod.dialModTable);
                    dialModTableInfo.bladdedNumber = item.bladdedNumber;
                    dialModTableInfo.blnumberToRemove = item.blnumberToRemove;
                    dialModTableInfo.locationNo = item.locationNo;
                    dialModTableInfo.numberToRemove = item.numberToRemove;

                    resultInfo.dialMod.dialModTable.Add(dialModTableInfo);
                }

                // minimumDigits, otherAddedNumber and remove0 are copied after the row loop. If
                // the loop throws, they stay unset on the result and the client member is not
                // called.
                resultInfo.dialMod.minimumDigits = result.DialMod.minimumDigits;
                CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] minimumDigits: " + result.DialMod.minimumDigits);
                resultInfo.dialMod.otherAddedNumber = result.DialMod.otherAddedNumber;
                CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] otherAddedNumber: " + result.DialMod.otherAddedNumber);
                resultInfo.dialMod.remove0 = result.DialMod.remove0;
                CEngineLog.writeInfo("[APIResponse][GetCAServerDialModification] remove0: " + result.DialMod.remove0.ToString());
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerDialModificationReturn(resultInfo);
        }

        /// <summary>
        /// Converts the LDAP connection list into LdapInfo entries appended to ldapInfoList, with
        /// the password masked in the log.
        /// </summary>
        public void GetCAServerLdapInfo_CallBack(int reqID, 
                                                    CDataStrucMain.RequestCommonResult reqResult, 
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.LdapInfoListResult resultInfo = new CDataStrucServerInfor.LdapInfoListResult();
            resultInfo.reqResult = reqResult;

            resultInfo.ascId = CRequestIdController.GetServerType(reqID);

            CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                CDataStrucServerInfor.LdapInfo ldapInfo = null;
                // The reply is cast to LdapInfoListResult, the KXCstaAPI type. The engine's result
                // type of the same simple name is always written with its CDataStrucServerInfor
                // prefix to keep the two apart.
                foreach (LdapInfo item in ((LdapInfoListResult)clsAbsReply).ldapInfoList)
                {
                    ldapInfo = new CDataStrucServerInfor.LdapInfo(); 
                    ldapInfo.addField1 = item.addField1;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] addField1: " + item.addField1);
                    ldapInfo.addField2 = item.addField2;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] addField2: " + item.addField2);
                    ldapInfo.addField3 = item.addField3;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] addField3: " + item.addField3);
                    ldapInfo.bladdField1 = item.bladdField1;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] bladdField1: " + item.bladdField1.ToString());
                    ldapInfo.bladdField2 = item.bladdField2;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] bladdField2: " + item.bladdField2.ToString());
                    ldapInfo.bladdField3 = item.bladdField3;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] bladdField3: " + item.bladdField3.ToString());
                    ldapInfo.ldapAddress = item.ldapAddress;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] ldapAddress: " + item.ldapAddress);
                    ldapInfo.locationNo = item.locationNo;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] locationNo: " + item.locationNo);
                    ldapInfo.password = item.password;
                    // The password is copied but written to the log only as asterisks, as in the
                    // profile and other-server handlers.
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] password: ******");
                    ldapInfo.userName = item.userName;
                    CEngineLog.writeInfo("[APIResponse][GetCAServerLdapInfo] userName: " + item.userName);

                    resultInfo.ldapInfoList.Add(ldapInfo);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerLdapInfoReturn(resultInfo);
        }

        /// <summary>
        /// Forwards a server-side data change. No request id is involved, so nothing is looked up
        /// or removed, and when clsAbsEvent is null an unfilled CAServerDataChangedEvent is still
        /// forwarded.
        /// </summary>
        public void CAServerDataChangedEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucServerInfor.CAServerDataChangedEvent resultInfo = new CDataStrucServerInfor.CAServerDataChangedEvent();
            if (clsAbsEvent != null)
            {
                // The event is cast without a type check, so another CClsAbstractEvent subtype
                // throws InvalidCastException.
                CAServerDataChangedEvent result = (CAServerDataChangedEvent)clsAbsEvent;

                resultInfo.dataType = result.dataType;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] changedType: " + result.dataType);
                resultInfo.diallingNumber = result.diallingNumber;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] deviceData: " + result.diallingNumber);
                // Only the absentMessage member of the event's functionName object is kept. The
                // log line next to it prints the functionName object itself.
                resultInfo.functionName = result.functionName.absentMessage;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] deviceNumber: " + result.functionName);
                // userDataType is cast by numeric value into
                // CDataStrucServerInfor.CAServerDataChanged_UserDataType, so the API and engine
                // enums must share underlying values.
                resultInfo.userDataType = (CDataStrucServerInfor.CAServerDataChanged_UserDataType)result.userDataType;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] dialingNumber: " + result.userDataType);
                // The user profile inside the event is copied with the same member list as
                // GetCAServerUserProfile, but without the image, ring, extension-area and Exchange
                // members.
                resultInfo.userProfile.address = result.userProfile.address;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] address: " + result.userProfile.address);
                resultInfo.userProfile.bladdress = result.userProfile.bladdress;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] bladdress: " + result.userProfile.bladdress.ToString());
                resultInfo.userProfile.blcaMode = result.userProfile.blcaMode;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blcaMode: " + result.userProfile.blcaMode.ToString());
                resultInfo.userProfile.blcaStatus = result.userProfile.blcaStatus;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blcaStatus: " + result.userProfile.blcaStatus.ToString());
                resultInfo.userProfile.blchangeProfile = result.userProfile.blchangeProfile;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blchangeProfile: " + result.userProfile.blchangeProfile.ToString());
                resultInfo.userProfile.blchangeSpeedial = result.userProfile.blchangeSpeedial;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blchangeSpeedial: " + result.userProfile.blchangeSpeedial.ToString());
                resultInfo.userProfile.blcompanyName = result.userProfile.blcompanyName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blcompanyName: " + result.userProfile.blcompanyName.ToString());
                resultInfo.userProfile.blcontactName = result.userProfile.blcontactName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blcontactName: " + result.userProfile.blcontactName.ToString());
                resultInfo.userProfile.bldepartment = result.userProfile.bldepartment;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] bldepartment: " + result.userProfile.bldepartment.ToString());
                resultInfo.userProfile.blemailAddress = result.userProfile.blemailAddress;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blemailAddress: " + result.userProfile.blemailAddress.ToString());
                resultInfo.userProfile.blfax = result.userProfile.blfax;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blfax: " + result.userProfile.blfax.ToString());
                resultInfo.userProfile.blfirstName = result.userProfile.blfirstName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blfirstName: " + result.userProfile.blfirstName.ToString());
                resultInfo.userProfile.bllastName = result.userProfile.bllastName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] bllastName: " + result.userProfile.bllastName.ToString());
                resultInfo.userProfile.blmemo = result.userProfile.blmemo;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blmemo: " + result.userProfile.blmemo.ToString());
                resultInfo.userProfile.blnwkDepartmentNo = result.userProfile.blnwkDepartmentNo;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blnwkDepartmentNo: " + result.userProfile.blnwkDepartmentNo.ToString());
                resultInfo.userProfile.blphoneHome = result.userProfile.blphoneHome;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blphoneHome: " + result.userProfile.blphoneHome.ToString());
                resultInfo.userProfile.blphoneMobile = result.userProfile.blphoneMobile;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blphoneMobile: " + result.userProfile.blphoneMobile.ToString());
                resultInfo.userProfile.blphoneSecretary = result.userProfile.blphoneSecretary;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blphoneSecretary: " + result.userProfile.blphoneSecretary.ToString());
                resultInfo.userProfile.blpostalCode = result.userProfile.blpostalCode;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blpostalCode: " + result.userProfile.blpostalCode.ToString());
                resultInfo.userProfile.blsection = result.userProfile.blsection;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blsection: " + result.userProfile.blsection.ToString());
                resultInfo.userProfile.blurl1st = result.userProfile.blurl1st;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blurl1st: " + result.userProfile.blurl1st.ToString());
                resultInfo.userProfile.blurl2nd = result.userProfile.blurl2nd;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blurl2nd: " + result.userProfile.blurl2nd.ToString());
                resultInfo.userProfile.blurl3rd = result.userProfile.blurl3rd;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blurl3rd: " + result.userProfile.blurl3rd.ToString());
                resultInfo.userProfile.bluserAdministrator = result.userProfile.bluserAdministrator;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] bluserAdministrator: " + result.userProfile.bluserAdministrator.ToString());
                resultInfo.userProfile.blvmNo = result.userProfile.blvmNo;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blvmNo: " + result.userProfile.blvmNo.ToString());
                resultInfo.userProfile.caMode = result.userProfile.caMode;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] caMode: " + result.userProfile.caMode);
                resultInfo.userProfile.caStatus = result.userProfile.caStatus;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] caStatus: " + result.userProfile.caStatus);
                resultInfo.userProfile.companyName = result.userProfile.companyName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] companyName: " + result.userProfile.companyName);
                resultInfo.userProfile.contactName = result.userProfile.contactName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] contactName: " + result.userProfile.contactName);
                resultInfo.userProfile.department = result.userProfile.department;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] department: " + result.userProfile.department);
                resultInfo.userProfile.emailAddress = result.userProfile.emailAddress;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] emailAddress: " + result.userProfile.emailAddress);
                resultInfo.userProfile.fax = result.userProfile.fax;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] fax: " + result.userProfile.fax);
                resultInfo.userProfile.firstName = result.userProfile.firstName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] firstName: " + result.userProfile.firstName);
                resultInfo.userProfile.lastName = result.userProfile.lastName;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] lastName: " + result.userProfile.lastName);
                resultInfo.userProfile.memo = result.userProfile.memo;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] memo: " + result.userProfile.memo);
                resultInfo.userProfile.nwkDepartmentNo = result.userProfile.nwkDepartmentNo;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] nwkDepartmentNo: " + result.userProfile.nwkDepartmentNo);
                // The profile password is copied into the event result and masked in the log.
                resultInfo.userProfile.password = result.userProfile.password;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] password: ******");
                resultInfo.userProfile.phoneHome = result.userProfile.phoneHome;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] phoneHome: " + result.userProfile.phoneHome);
                resultInfo.userProfile.phoneMobile = result.userProfile.phoneMobile;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] phoneMobile: " + result.userProfile.phoneMobile);
                resultInfo.userProfile.phoneOffice = result.userProfile.phoneOffice;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] phoneOffice: " + result.userProfile.phoneOffice);
                resultInfo.userProfile.phoneSecretary = result.userProfile.phoneSecretary;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] phoneSecretary: " + result.userProfile.phoneSecretary);
                resultInfo.userProfile.postalCode = result.userProfile.postalCode;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] postalCode: " + result.userProfile.postalCode);
                resultInfo.userProfile.section = result.userProfile.section;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] section: " + result.userProfile.section);
                resultInfo.userProfile.url1st = result.userProfile.url1st;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] url1st: " + result.userProfile.url1st);
                resultInfo.userProfile.url2nd = result.userProfile.url2nd;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] url2nd: " + result.userProfile.url2nd);
                resultInfo.userProfile.url3rd = result.userProfile.url3rd;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] url3rd: " + result.userProfile.url3rd);
                resultInfo.userProfile.userAdministrator = result.userProfile.userAdministrator;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] section: " + result.userProfile.userAdministrator);
                // vmNo is parsed with int.TryParse as in GetCAServerUserProfile, so a non-numeric
                // or null string leaves 0 in userProfile.vmNo.
                int.TryParse(result.userProfile.vmNo, out resultInfo.userProfile.vmNo);
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] vmNo: " + result.userProfile.vmNo);
                // The association id comes from the event's asscID and is stored on userProfile,
                // not on the event result itself.
                resultInfo.userProfile.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] associationID: " + result.asscID);
            }

            CClientEngineClientIF.m_CAServerDataChangedEvent(resultInfo);
        }

        /// <summary>
        /// Forwards a change in a contact's availability flags for one dialling number. As with the
        /// other events, a null event still produces an unfilled result for the client.
        /// </summary>
        public void CAServerContactAvailabilityEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucServerInfor.CAServerContactAvailabilityEvent resultInfo = new CDataStrucServerInfor.CAServerContactAvailabilityEvent();
            if (clsAbsEvent != null)
            {
                CAServerContactAvailabilityEvent result = (CAServerContactAvailabilityEvent)clsAbsEvent;

                resultInfo.blChatAvailable = result.blChatAvailable;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blChatAvailable: " + result.blChatAvailable.ToString());
                resultInfo.blPHomeAvailable = result.blPHomeAvailable;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blPHomeAvailable: " + result.blPHomeAvailable.ToString());
                resultInfo.blPMobileAvailable = result.blPMobileAvailable;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blPMobileAvailable: " + result.blPMobileAvailable.ToString());
                resultInfo.blPOfficeAvailable = result.blPOfficeAvailable;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blPOfficeAvailable: " + result.blPOfficeAvailable.ToString());
                resultInfo.blPSecretaryAvailable = result.blPSecretaryAvailable;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] blPSecretaryAvailable: " + result.blPSecretaryAvailable.ToString());
                resultInfo.diallingNumber = result.diallingNumber;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] diallingNumber: " + result.diallingNumber);
                // ascId is read from the event, because events carry no request id to look up.
                resultInfo.ascId = result.asscID;
                CEngineLog.writeInfo("[APIResponse][SystemDataChangedEvent] asscID: " + result.asscID);
            }

            CClientEngineClientIF.m_CAServerContactAvailabilityEvent(resultInfo);
        }

        /// <summary>
        /// Forwards a call-back notification with the device id type, device number, dialling
        /// number, ID and prompted value copied as they arrive.
        /// </summary>
        public void CallBackNotificationEvent(CClsAbstractEvent clsAbsEvent)
        {
            CDataStrucServerInfor.CallBackNotificationEvent resultInfo = new CDataStrucServerInfor.CallBackNotificationEvent();
            if (clsAbsEvent != null)
            {
                // The cast has no type check, so only a CallBackNotificationEvent instance may
                // reach this handler.
                CallBackNotificationEvent result = (CallBackNotificationEvent)clsAbsEvent;

                resultInfo.deviceIDType = result.deviceIDType;
                CEngineLog.writeInfo("[APIResponse][CallBackNotificationEvent] deviceIDType: " + result.deviceIDType);
                resultInfo.deviceNumber = result.deviceNumber;
                CEngineLog.writeInfo("[APIResponse][CallBackNotificationEvent] deviceNumber: " + result.deviceNumber);
                resultInfo.dialingNumber = result.dialingNumber;
                CEngineLog.writeInfo("[APIResponse][CallBackNotificationEvent] dialingNumber: " + result.dialingNumber);
                resultInfo.ID = result.ID;
                CEngineLog.writeInfo("[APIResponse][CallBackNotificationEvent] ID: " + result.ID);
                resultInfo.prompted = result.prompted;
                CEngineLog.writeInfo("[APIResponse][CallBackNotificationEvent] prompted: " + result.prompted);
            }
            CClientEngineClientIF.m_CallBackNotificationEvent(resultInfo);
        }

        /// <summary>
        /// Ignores the event argument and only signals the client, which receives no data from this
        /// handler.
        /// </summary>
        public void GetScheduleListEvent(CClsAbstractEvent clsAbsEvent)
        {
            CClientEngineClientIF.m_GetScheduleListEvent();
        }

        /// <summary>
        /// Copies each component of an API TimeInfo into a new CATimeInfo and logs every one. No
        /// value is converted, so utc and mindiff pass through unchanged, and a time of 2024-05-01
        /// 09:30 keeps year, month, day, hour and minute exactly as given.
        /// </summary>
        private CDataStrucMain.CATimeInfo TimeInfoConvertor(TimeInfo apiTimeInfo)
        {
            CDataStrucMain.CATimeInfo catimeInfo = new CDataStrucMain.CATimeInfo();

            catimeInfo.day = apiTimeInfo.day;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] day: " + apiTimeInfo.day);
            catimeInfo.hour = apiTimeInfo.hour;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] hour: " + apiTimeInfo.hour);
            catimeInfo.millisec = apiTimeInfo.millisec;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] millisec: " + apiTimeInfo.millisec);
            catimeInfo.mindiff = apiTimeInfo.mindiff;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] mindiff: " + apiTimeInfo.mindiff);
            catimeInfo.minute = apiTimeInfo.minute;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] minute: " + apiTimeInfo.minute);
            catimeInfo.month = apiTimeInfo.month;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] month: " + apiTimeInfo.month);
            catimeInfo.second = apiTimeInfo.second;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] second: " + apiTimeInfo.second);
            catimeInfo.utc = apiTimeInfo.utc;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] utc: " + apiTimeInfo.utc);
            catimeInfo.year = apiTimeInfo.year;
            CEngineLog.writeInfo("[APIResponse][TimeInfoConvertor] year: " + apiTimeInfo.year);

            // A new CATimeInfo is returned on every call, so two missed-call records never share a
            // time object.
            return catimeInfo;
        }

        /// <summary>
        /// Reports whether the enhanced feature licence is available. Without a body,
        /// enhancedFeatureAvailable stays at the result's initial value.
        /// </summary>
        public void GetCAServerLicenseInfo_CallBack(int reqID,
                                                CDataStrucMain.RequestCommonResult reqResult,
                                                CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerLicenseInfo resultInfo = new CDataStrucServerInfor.GetCAServerLicenseInfo();
            resultInfo.reqResult = reqResult;
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;
            CEngineLog.writeInfo("[APIResponse][GetCAServerLicenseInfo_CallBack] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerLicenseInfo_CallBack] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // The reply is cast to GetCAServerLicenseInfoListResult without a check, and only
                // the single enhancedFeatureAvailable flag is used.
                bool enhanced = ((GetCAServerLicenseInfoListResult)clsAbsReply).enhancedFeatureAvailable;
                CEngineLog.writeInfo("[APIResponse][GetCAServerLicenseInfo_CallBack] enhancedFeatureAvailable: " + enhanced.ToString());
                resultInfo.enhancedFeatureAvailable = enhanced;
            }

            // The usual get-handler rule applies: the id is kept after RequestComplete and removed
            // on RequestFail or LinkResult.
            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetCAServerLicenseInfoReturn(resultInfo);
        }

        /// <summary>
        /// Fetches the unique CA server id. The body arrives as a CClsAbstractResult and is cast to
        /// GetCAServerIDResult.
        /// </summary>
        public void GetNetworkServerID_CallBack(int reqID,
                                                    CDataStrucMain.RequestCommonResult reqResult,
                                                    CClsAbstractResult clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerIDResult resultInfo = new CDataStrucServerInfor.GetCAServerIDResult();
            resultInfo.reqResult = reqResult;
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;
            CEngineLog.writeInfo("[APIResponse][GetNetworkServerID] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetNetworkServerID] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                GetCAServerIDResult serverInfo = (GetCAServerIDResult)clsAbsReply;
                resultInfo.uniqueCAServerID = serverInfo.uniqueCAServerID;
                // The tag reads reqResult, but the value logged is the uniqueCAServerID copied
                // just above.
                CEngineLog.writeInfo("[APIResponse][GetNetworkServerID] reqResult: " + resultInfo.uniqueCAServerID);
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetGenericNetworkServerID(resultInfo);
        }

        /// <summary>
        /// Fetches the server version string. Unlike the other get handlers, it removes the id on
        /// every outcome and guards the client call with try/catch.
        /// </summary>
        public void GetCAServerVersion_CallBack(int reqID,
                                                            CDataStrucMain.RequestCommonResult reqResult,
                                                            CClsAbstractResult clsAbsReply)
        {
            CDataStrucServerInfor.GetCAServerVersion resultInfo = new CDataStrucServerInfor.GetCAServerVersion();
            resultInfo.reqResult = reqResult;
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;

            CEngineLog.writeInfo("[APIResponse][GetCAServerVersion] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetCAServerVersion] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // The cast to GetCAServerVersionResult has no type check. It runs outside the try
                // block, so a cast failure is not caught below.
                GetCAServerVersionResult serverInfo = (GetCAServerVersionResult)clsAbsReply;
                resultInfo.CAServerVersion = serverInfo.CAServerVersion;
                CEngineLog.writeInfo("[APIResponse][GetCAServerVersion] reqResult: " + resultInfo.CAServerVersion);
            }

            // The removal is unconditional here, including after RequestComplete, unlike the
            // conditional removal in the other get handlers.
            CRequestIdController.RemoveFunctionID(reqID);
            // Only the forward to the client is wrapped. An exception thrown by
            // m_GetGenericServerVersion is written to the error log and does not reach the code
            // that called this handler.
            try
            {
                CClientEngineClientIF.m_GetGenericServerVersion(resultInfo);
            }
            catch (Exception e)
            {
                // The full exception text, including its stack trace from Exception.ToString, goes
                // to CErrorLog, not to CEngineLog.
                CErrorLog.writeError("[CCallBackServerInfor][GetCAServerVersion_CallBack]"+e.ToString());
            }
        }

        /// <summary>
        /// The Exchange schedule keywords of an extension, in priority order. Like the other Get
        /// handlers, the id is released only on RequestFail or LinkResult.
        /// </summary>
        public void GetExchangeScheduleKeywordResult(int reqID,
                                                    CDataStrucMain.RequestCommonResult reqResult,
                                                    CClsAbstractReply clsAbsReply)
        {
            CDataStrucServerInfor.GetExchangeScheduleKeywordList resultInfo = new CDataStrucServerInfor.GetExchangeScheduleKeywordList();
            resultInfo.reqResult = reqResult;
            resultInfo.ascId = CRequestIdController.GetServerType(reqID);
            resultInfo.reqId = reqID;

            CEngineLog.writeInfo("[APIResponse][GetExchangeScheduleKeywordResult] reqID: " + reqID);
            CEngineLog.writeInfo("[APIResponse][GetExchangeScheduleKeywordResult] reqResult: " + reqResult);

            if (clsAbsReply != null)
            {
                // Each reply entry has the API type SetExchangeScheduleKeyword even though this is
                // a get reply. The reply is cast to GetExchangeScheduleKeywordListResult without a
                // type check.
                foreach (SetExchangeScheduleKeyword item in ((GetExchangeScheduleKeywordListResult)clsAbsReply).listScheduleKeyword)
                {
                    CDataStrucServerInfor.GetExchangeScheduleKeyword keyword = new CDataStrucServerInfor.GetExchangeScheduleKeyword();
                    keyword.priority = item.priority;
                    keyword.blscheduleKeyword = item.blscheduleKeyword;
                    // The keyword text is read from the nested Keyword member of scheduleKeyword,
                    // so a null scheduleKeyword object throws NullReferenceException here.
                    keyword.scheduleKeyword = item.scheduleKeyword.Keyword;
                    keyword.bllocationNo = item.bllocationNo;
                    keyword.locationNo = item.locationNo;
                    // One combined log line per keyword holds priority, keyword and locationNo.
                    // The bl flags are copied but not logged.
                    CEngineLog.writeInfo("[APIResponse][GetExchangeScheduleKeywordResult] priority: " + item.priority + " scheduleKeyword: " + keyword.scheduleKeyword + " locationNo: " + item.locationNo);
                    // Entries are appended in reply order. No sorting by priority happens here.
                    resultInfo.getExchangeScheduleKeywordList.Add(keyword);
                }
            }

            if (reqResult == CDataStrucMain.RequestCommonResult.RequestFail
                || reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
            {
                CRequestIdController.RemoveFunctionID(reqID);
            }

            CClientEngineClientIF.m_GetExchangeScheduleKeyword_Result(resultInfo);
        }
    }
}
