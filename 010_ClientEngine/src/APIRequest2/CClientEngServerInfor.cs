/*
 * Most methods here wrap one CA server or system-data request to KXCstaAPI.KXCstaAPILibrary, and
 * they share one pattern. Each gets a function id, either by registering it with
 * CRequestIdController or by taking one the caller has already registered. It copies any
 * client-side data structures into the library's own types, sends the request, writes an
 * APIRequestLog entry, and turns the returned ErrorCode into a bool or into the id or -1. CSTA_OK
 * is the only success code. In every method that holds a function id, any other code hands the id
 * back to RemoveFunctionID, while on success nothing here removes it. The only state is the last
 * extension used for a missed-call request.
 */
using System.Collections.Generic;
using System.Linq;

namespace ClientEngine.APIRequest2
{
    /// <summary>
    /// Holds no connection or buffer of its own. Every request goes straight to the static
    /// KXCstaAPILibrary and static controllers, so instances differ only in m_PreMissCallReqExt.
    /// </summary>
    class CClientEngServerInfor
    {
        /// <summary>
        /// Extension number from the most recent GetCAServerMissedCall, reused when a later call
        /// passes null. It starts as null, so a null passed on the very first call stays null and
        /// is sent to the library that way.
        /// </summary>
        private string m_PreMissCallReqExt;

        /// <summary>
        /// Get CA Server Communicable Contact List
        /// </summary>
        public bool GetCAServerComContactList(int ascId, int funcID)
        {
            // The function id comes from the caller, which must have registered it already. This
            // method does not register one, but it still releases it through RemoveFunctionID when
            // the library rejects the request, so the caller must not release it again on a false
            // return.
            KXCstaAPI.ErrorCode err;

            // The library takes funcID before ascId, the reverse of this method's parameter order.
            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerComContactList(funcID, ascId);
            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerComContactList", funcID.ToString(), err.ToString());


            // The flag is cleared before the result is checked, so it is false after this call
            // whether the request was accepted or rejected.
            Controller.CClientEngineDataBuffer.GetInstance.IsPBXMode = false; //사내망 연락기능 정책으로 인해서 추가 

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                // Only a rejected request releases its id here; on CSTA_OK the id stays
                // registered.
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server Function List
        /// </summary>
        public bool GetCAServerFunctionList(string orgCallNumber, int ascId)
        {
            KXCstaAPI.ErrorCode err;
            // Registered together with ascId, and the same id goes to the library and to the log.
            // On failure it is removed two lines below, so a false return leaves nothing
            // registered.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerFunctionList, ascId);
            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerFunctionList(orgCallNumber, funcId, ascId);
            // The calling number is logged as an extra parameter after the id and result, so log
            // entries can be traced back to the extension that asked.
            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerFunctionList", funcId.ToString(), err.ToString(), orgCallNumber);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Set CA Server Function List
        /// </summary>
        public bool SetCAServerFunctionList(string extNumber, List<ClientEngine.DataStructure.CDataStrucServerInfor.CAFunction> lstUpdateFuncList)
        {
            // Registered without an ascId, as the other Set requests here are, and the library
            // call below takes no ascId either.
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAServerFunctionList);
            List<KXCstaAPI.CAFunction> lstCAFunc = new List<KXCstaAPI.CAFunction>();
            // The output list has one library CAFunction per input entry, in the same order, with
            // each field copied by assignment. An empty input list sends an empty list.
            foreach (var item in lstUpdateFuncList)
            {
                KXCstaAPI.CAFunction func = new KXCstaAPI.CAFunction();
                func.absentMessage = item.absentMessage;
                func.absentMsgType = item.absentMsgType;
                func.blabsentMessage = item.blabsentMessage;
                func.blchangeForward = item.blchangeForward;
                func.blChatAvailable = item.blChatAvailable;
                func.blfeatureNumber = item.blfeatureNumber;
                func.blfeatureNumberSet = item.blfeatureNumberSet;
                func.blforBothCalls = item.blforBothCalls;
                func.blforwardDnExt = item.blforwardDnExt;
                func.blforwardDnInt = item.blforwardDnInt;
                func.blforwardingTypeExt = item.blforwardingTypeExt;
                func.blforwardingTypeInt = item.blforwardingTypeInt;
                func.blPHomeAvailable = item.blPHomeAvailable;
                func.blPMobileAvailable = item.blPMobileAvailable;
                func.blPOfficeAvailable = item.blPOfficeAvailable;
                func.blPSecretaryAvailable = item.blPSecretaryAvailable;
                func.changeForward = item.changeForward;
                func.featureNumber = item.featureNumber;
                func.featureNumberSet = item.featureNumberSet;
                func.forBothCalls = item.forBothCalls;
                func.forwardDnExt = item.forwardDnExt;
                func.forwardDnInt = item.forwardDnInt;
                func.forwardingTypeExt = item.forwardingTypeExt;
                func.forwardingTypeInt = item.forwardingTypeInt;
                func.functionName = item.functionName;
                func.locationNo = item.locationNo;
                func.blUMMode = item.blUMMode;              //추가됨 presence Number에 대한 요구 사항
                func.umPresenceNo = item.umPresenceNo;
                lstCAFunc.Add(func);
            }

            KXCstaAPI.ErrorCode err;
            // Only extNumber is logged, not the list contents, so the log shows that an update was
            // sent but not what changed.
            err = KXCstaAPI.KXCstaAPILibrary.SetCAServerFunctionList(extNumber, lstCAFunc, funcID);
            Controller.CClientEngineLogFileController.APIRequestLog("SetCAServerFunctionList", funcID.ToString(), err.ToString(), extNumber);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server Data Revision
        /// </summary>
        public bool GetCAServerDataRevision(string extension, int type, int ascId)
        {
            KXCstaAPI.ErrorCode err;
            // The type argument is passed to the library unchanged and is also logged as text next
            // to the extension.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerDataRevision, ascId);

            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerDataRevision(extension, type, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerDataRevision", funcId.ToString(), err.ToString(), extension, type.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server System Alarm
        /// </summary>
        public bool GetCAServerSystemAlarm(int ascId)
        {
            KXCstaAPI.ErrorCode err;
            // Same register, send, log and release-on-failure sequence as the other Get requests,
            // with no request data beyond the ids.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerSystemAlarm, ascId);

            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerSystemAlarm(funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerSystemAlarm", funcId.ToString(), err.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server VM Info
        /// </summary>
        public bool GetCAServerVMInfo(int ascId, int funcID)
        {
            KXCstaAPI.ErrorCode err;

            // Uses a caller-supplied function id, like GetCAServerComContactList, and releases it
            // only when the library rejects the request.
            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerVMInfo(funcID, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerVMInfo", funcID.ToString(), err.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server Dial Modification
        /// </summary>
        public bool GetCAServerDialModification(int ascId)
        {
            KXCstaAPI.ErrorCode err;
            // Registered with ascId; a rejected request removes the id before returning false.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerDialModification, ascId);

            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerDialModification(funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerDialModification", funcId.ToString(), err.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;

            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Set CA Server WebLogon Password Security
        /// </summary>
        public bool SetCAServerWebLogonSecurity(string extensionNo, string oldPassword, string newPassword)
        {
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAServerWebLogonSecurity);
            KXCstaAPI.ErrorCode err = KXCstaAPI.ErrorCode.CSTA_OK;
            Controller.CClientEngineLogFileController.APIRequestLog("SetCAServerWebLogonSecurity", funcID.ToString(), err.ToString(), extensionNo, "****", "****");

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// CA Server Login 
        /// </summary>
        public bool CAServerLogin(string orgCallNumber, string password, ClientEngine.DataStructure.CDataStrucMain.AppTitle appTitle,
            string ipAddress, int port, string versionNo, int sessionID, int ascId, int funcID, int iConKind)
        {
            // Logged before the call with every argument except the password, which is written as
            // asterisks. The attempt therefore appears in the log even if the library call throws,
            // and a second entry after the call records only the result.
            Controller.CClientEngineLogFileController.APIRequestLog("CAServerLogin", funcID, orgCallNumber, "****",
                                            appTitle.ToString(), ipAddress, port.ToString(), versionNo, sessionID.ToString(), ascId.ToString(), iConKind.ToString());
            KXCstaAPI.ErrorCode err;
            // appTitle is cast from the client enum to the library's AppTitle enum by numeric
            // value, so the two enums must keep matching underlying values. The library takes
            // funcID before iConKind and ascId, unlike the parameter order of this method.
            err = KXCstaAPI.KXCstaAPILibrary.CAServerLogin(orgCallNumber, password, (KXCstaAPI.CDataStrucMain.AppTitle)appTitle, ipAddress, port, versionNo, sessionID, funcID, iConKind, ascId);
            Controller.CClientEngineLogFileController.APIRequestLog("CAServerLogin", err.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {

                // The id was supplied by the caller, yet it is released here on failure, as in the
                // other caller-id methods.
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// CA Server Verify Login
        /// </summary>
        public bool CAServerVerifyLogin(string orgCallNumber, string ipAddress)
        {
            KXCstaAPI.ErrorCode err;
            // Registered without an ascId, and the library call takes none, unlike the Get
            // requests that carry one.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.CAServerVerifyLogin);

            err = KXCstaAPI.KXCstaAPILibrary.CAServerVerifyLogin(orgCallNumber, ipAddress, funcId);

            Controller.CClientEngineLogFileController.APIRequestLog("CAServerVerifyLogin", funcId.ToString(), err.ToString(), orgCallNumber, ipAddress);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Builds a library GetCAServerUserProfileResult from the client profile by copying each
        /// field, the password included, and sends it as a set request. The id is registered
        /// without an ascId. Only the calling number goes to the log, so profile contents and the
        /// password never reach it.
        /// </summary>
        public bool SetCAServerUserProfile(string orgCallNumber, ClientEngine.DataStructure.CDataStrucServerInfor.GetCAServerUserProfile userProfile)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAServerUserProfile);

            KXCstaAPI.GetCAServerUserProfileResult resultData = new KXCstaAPI.GetCAServerUserProfileResult();
            resultData.address = userProfile.address;
            resultData.bladdress = userProfile.bladdress;
            resultData.blcaMode = userProfile.blcaMode;
            resultData.blcaStatus = userProfile.blcaStatus;
            resultData.blchangeProfile = userProfile.blchangeProfile;
            resultData.blchangeSpeedial = userProfile.blchangeSpeedial;
            resultData.blcompanyName = userProfile.blcompanyName;
            resultData.blcontactName = userProfile.blcontactName;
            resultData.bldepartment = userProfile.bldepartment;
            resultData.blemailAddress = userProfile.blemailAddress;
            resultData.blfax = userProfile.blfax;
            resultData.blfirstName = userProfile.blfirstName;
            resultData.bllastName = userProfile.bllastName;
            resultData.blmemo = userProfile.blmemo;
            resultData.blnwkDepartmentNo = userProfile.blnwkDepartmentNo;
            resultData.blphoneHome = userProfile.blphoneHome;
            resultData.blphoneMobile = userProfile.blphoneMobile;
            resultData.blphoneSecretary = userProfile.blphoneSecretary;
            resultData.blpostalCode = userProfile.blpostalCode;
            resultData.blsection = userProfile.blsection;
            resultData.blurl1st = userProfile.blurl1st;
            resultData.blurl2nd = userProfile.blurl2nd;
            resultData.blurl3rd = userProfile.blurl3rd;
            resultData.bluserAdministrator = userProfile.bluserAdministrator;
            resultData.blvmNo = userProfile.blvmNo;
            resultData.caMode = userProfile.caMode;
            resultData.caStatus = userProfile.caStatus;
            resultData.companyName = userProfile.companyName;
            resultData.contactName = userProfile.contactName;
            resultData.department = userProfile.department;
            resultData.emailAddress = userProfile.emailAddress;
            resultData.fax = userProfile.fax;
            resultData.firstName = userProfile.firstName;
            resultData.lastName = userProfile.lastName;
            resultData.memo = userProfile.memo;
            resultData.nwkDepartmentNo = userProfile.nwkDepartmentNo;
            resultData.password = userProfile.password;
            resultData.phoneHome = userProfile.phoneHome;
            resultData.phoneMobile = userProfile.phoneMobile;
            resultData.phoneOffice = userProfile.phoneOffice;
            resultData.phoneSecretary = userProfile.phoneSecretary;
            resultData.postalCode = userProfile.postalCode;
            resultData.section = userProfile.section;
            resultData.url1st = userProfile.url1st;
            resultData.url2nd = userProfile.url2nd;
            resultData.url3rd = userProfile.url3rd;
            resultData.userAdministrator = userProfile.userAdministrator;
            // vmNo is the only top-level field converted on the way. Whatever its client type, the
            // library receives its ToString text.
            resultData.vmNo = userProfile.vmNo.ToString();
            resultData.blimageFileUseFlag = userProfile.blimageFileUseFlag;
            resultData.imageFileUseFlag = userProfile.imageFileUseFlag;
            resultData.blimageFileName = userProfile.blimageFileName;
            resultData.imageFileName = userProfile.imageFileName;
            resultData.blringFileUseFlag = userProfile.blringFileUseFlag;
            resultData.ringFileUseFlag = userProfile.ringFileUseFlag;
            resultData.blringFileName = userProfile.blringFileName;
            resultData.ringFileName = userProfile.ringFileName;
            resultData.blextensionArea = userProfile.blextensionArea;
            resultData.blEmailToSMS = userProfile.blEmailToSMS;
            resultData.EmailToSMS = userProfile.EmailToSMS;
            resultData.blServerEnableExchangeScheduleIntegration = userProfile.blServerEnableExchangeScheduleIntegration;
            resultData.blUserEnableExchangeScheduleIntegration = userProfile.blUserEnableExchangeScheduleIntegration;
            resultData.blExchangeUserAccount = userProfile.blExchangeUserAccount;
            // The client field carries a str prefix that the library field lacks; the value is
            // copied unchanged.
            resultData.ExchangeUserAccount = userProfile.strExchangeUserAccount;

            // The nested extension area is copied only when present. With a null extensionArea,
            // the library object's extensionArea is left unassigned here.
            if (userProfile.extensionArea != null)
            {
                resultData.extensionArea = new KXCstaAPI.CstaExtensionArea();
                // length, type and version are narrowed to short and must fit in -32768 to 32767.
                // In the default unchecked context, 40000 would arrive as -25536.
                resultData.extensionArea.length = (short)userProfile.extensionArea.length;

                // presenceWindow is guarded the same way, so an extension area without a presence
                // window sends only length, type and version. contactType is sent as its numeric
                // value.
                if (userProfile.extensionArea.presenceWindow != null)
                {
                    resultData.extensionArea.presenceWindow = new KXCstaAPI.PresenceWindow();
                    resultData.extensionArea.presenceWindow.blextension = userProfile.extensionArea.presenceWindow.blextension;
                    resultData.extensionArea.presenceWindow.duration = userProfile.extensionArea.presenceWindow.duration;
                    resultData.extensionArea.presenceWindow.extensionNo = userProfile.extensionArea.presenceWindow.extensionNo;
                    resultData.extensionArea.presenceWindow.contactType = (int)userProfile.extensionArea.presenceWindow.contactType;    //USER_ICON_KIND 추가 
                }

                resultData.extensionArea.type = (short)userProfile.extensionArea.type;

                resultData.extensionArea.version = (short)userProfile.extensionArea.version;
            }

            // A rejected request releases the id below; an accepted one keeps it registered.
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SetCAServerUserProfile(orgCallNumber, resultData, funcId);
            Controller.CClientEngineLogFileController.APIRequestLog("SetCAServerUserProfile", funcId.ToString(), err.ToString(), orgCallNumber);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {

                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server User Profile
        /// </summary>
        public int GetCAServerUserProfile(string orgCallNumber, ClientEngine.DataStructure.CDataStrucServerInfor.extAreaType extAreaType, int ascId)
        {
            KXCstaAPI.ErrorCode err;
            // Unlike most methods here, this one returns the registered id itself on success and
            // -1 on failure. By the time -1 comes back, the id has already been released.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerUserProfile, ascId);

            // extAreaType is sent as its numeric enum value.
            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerUserProfile(orgCallNumber, (int)extAreaType, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerUserProfile", funcId.ToString(), err.ToString(), orgCallNumber);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return funcId;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return -1;
            }
        }

        /// <summary>
        /// Get CA Server Network Department
        /// </summary>
        public bool GetCAServerNetworkDepartment(int ascId, int funcID)
        {
            KXCstaAPI.ErrorCode err;

            // Uses a caller-supplied id, passed to GetCAServerNetworkDept with funcID first and
            // ascId second.
            err = KXCstaAPI.KXCstaAPILibrary.GetCAServerNetworkDept(funcID, ascId);
            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerNetworkDepartment", funcID.ToString(), err.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Get CA Server Schedule List
        /// </summary>
        public bool GetCAServerScheduleList(string extNumber, int ascId)
        {
            // Registered with ascId; extNumber is both sent and logged.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerScheduleList, ascId);


            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCAServerScheduleList(extNumber, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerScheduleList", funcId.ToString(), err.ToString(), extNumber);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Get System Data Info - WakeUp
        /// </summary>
        public bool GetSystemDataInfoWakeUp(string devCallNumber, int ascId)
        {
            // Uses the overload that registers the device number along with ascId, as do the
            // call-lock-log and remote-lock reads below.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoWakeUp, devCallNumber, ascId);
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoWakeup(devCallNumber, funcId, ascId);


            Controller.CClientEngineLogFileController.APIRequestLog("GetSystemDataInfoWakeup", funcId.ToString(), err.ToString(), devCallNumber);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Get System Data Info - Call Lock Log
        /// </summary>
        public bool GetSystemDataInfoCallLockLog(string devCallNumber, int ascId)
        {
            // Same pattern as the wake-up read: the device number is registered, sent and logged
            // with the id.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoCallLockLog, devCallNumber, ascId);
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoCallLockLog(devCallNumber, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetSystemDataInfoCallLockLog", funcId.ToString(), err.ToString(), devCallNumber);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Get System Data Info - Remote Lock
        /// </summary>
        public bool GetSystemDataInfoRemoteLock(string devCallNumber, int ascId)
        {
            // Same pattern as the other system-data reads; failure releases the id before
            // returning false.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetSystemDataInfoRemoteLock, devCallNumber, ascId);
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetSystemDataInfoRemoteLock(devCallNumber, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetSystemDataInfoRemoteLock", funcId.ToString(), err.ToString(), devCallNumber);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Set System Data Info - WakeUp
        /// </summary>
        public int SetSystemDataInfoWakeUp(string devCallNumber, ClientEngine.DataStructure.CDataStrucServerInfor.GetSystemDataInfoWakeUp wakeUpInfo)
        {
            // Copies the four wake-up fields into the library's GetSystemDataInfoWakeUp type and
            // returns the id on success or -1 on failure. The id is registered without an ascId.
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetSystemDataInfoWakeUp);
            KXCstaAPI.GetSystemDataInfoWakeUp resultWakeUp = new KXCstaAPI.GetSystemDataInfoWakeUp();
            resultWakeUp.bltime = wakeUpInfo.bltime;
            resultWakeUp.hour = wakeUpInfo.hour;
            resultWakeUp.minute = wakeUpInfo.minute;
            resultWakeUp.schedule = wakeUpInfo.schedule;
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SetSystemDataInfoWakeUp(devCallNumber, resultWakeUp, funcId);
            Controller.CClientEngineLogFileController.APIRequestLog("SetSystemDataInfoWakeUp", funcId.ToString(), err.ToString(), devCallNumber);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return funcId;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return -1;
            }
        }

        /// <summary>
        /// Set System Data Info - Remote Lock
        /// </summary>
        public int SetSystemDataInfoRemoteLock(string devCallNumber, bool bLock)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetSystemDataInfoRemoteLock);
            // The flag is inverted relative to bLock: locking sends 0 and unlocking sends 1. For
            // example, bLock = true gives iPwLockFlag = 0. The sent flag is also logged, so the
            // value that went out can be checked against the request.
            int iPwLockFlag = 1;
            if (bLock == true)
            {
                iPwLockFlag = 0;
            }

            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SetSystemDataInfoRemoteLock(devCallNumber, iPwLockFlag, funcId);
            Controller.CClientEngineLogFileController.APIRequestLog("SetSystemDataInfoRemoteLock", funcId.ToString(), err.ToString(), devCallNumber, iPwLockFlag.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return funcId;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return -1;
            }
        }

        /// <summary>
        /// Set System Data - Password Clear
        /// </summary>
        public bool SetSystemDataPasswordClear(string devCallNumber)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetSystemDataPasswordClear);
            // Returns bool, while the list variant below returns the id or -1.
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SetSystemDataPasswordClear(devCallNumber, funcId);
            Controller.CClientEngineLogFileController.APIRequestLog("SetSystemDataPasswordClear", funcId.ToString(), err.ToString(), devCallNumber);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Set System Data - Password Clear List
        /// </summary>
        public int SetSystemDataPasswordClearList(string devCallNumber, List<string> targetDeviceNumber)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetSystemDataPasswordClearList);
            // The library call happens before the ToArray copy, so the logged error is the result
            // of the request. The array serves only to pass the target numbers to the log call.
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SetSystemDataPasswordClearList(funcId, devCallNumber, targetDeviceNumber);

            string[] devNoArry = targetDeviceNumber.ToArray();
            Controller.CClientEngineLogFileController.APIRequestLog("SetSystemDataPasswordClearList", funcId.ToString(), err.ToString(), devNoArry);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                // Returning the id lets the caller keep it after a successful send; -1 means the
                // id was already released.
                return funcId;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return -1;
            }
        }

        /// <summary>
        /// Stores the extension before sending, even if the request then fails, so a later call
        /// with null repeats the request for the same extension. For example, a call with "201"
        /// followed by a call with null requests "201" both times.
        /// </summary>
        public bool GetCAServerMissedCall(string devCallNumber, int ascId)
        {
            if (devCallNumber == null) devCallNumber = m_PreMissCallReqExt;
            m_PreMissCallReqExt = devCallNumber;
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerMissedCall, ascId);

            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCAServerMissedCall(devCallNumber, funcId, ascId);
            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerMissedCall", funcId.ToString(), err.ToString(), devCallNumber, ascId.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Takes no extension; only the association id is sent, and the log records the id and
        /// result.
        /// </summary>
        public bool GetCAServerOtherCAServersInfo(int ascId)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerOtherCAServersInfo, ascId);
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCAServerOtherCAServersInfo(funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerOtherCAServersInfo", funcId.ToString(), err.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// iLocationNo is sent to the library but not logged; only the extension and the new name
        /// appear in the log.
        /// </summary>
        public bool SetCAServerFunctionName(string extensionNo, string functionName, int iLocationNo)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAServerFunctionName);
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SetCAServerFunctionName(extensionNo, functionName, iLocationNo, funcId);
            Controller.CClientEngineLogFileController.APIRequestLog("SetCAServerFunctionName", funcId.ToString(), err.ToString(), extensionNo, functionName);

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Registered with ascId and logged with the extension; a rejected request releases the id.
        /// </summary>
        public bool GetCAServerFunctionName(string extensionNo, int ascId)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerFunctionName, ascId);

            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCAServerFunctionName(extensionNo, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerFunctionName", funcId.ToString(), err.ToString(), extensionNo);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Each schedule is rebuilt with new TimeInfo objects for start and end, copying every time
        /// field, so the library list shares no time objects with the caller's list.
        /// blendFunctionName and endFunctionName are passed through unchanged, and the id is
        /// registered without an ascId.
        /// </summary>
        public bool SetCAServerScheduleList(string extNumber, List<ClientEngine.DataStructure.CDataStrucServerInfor.ServerScheduleList> lstUpdatedScheduleList, bool blendFunctionName, string endFunctionName)
        {
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAServerScheduleList);
            List<KXCstaAPI.ServerScheduleList> lstUpdSchedule = new List<KXCstaAPI.ServerScheduleList>();
            foreach (var item in lstUpdatedScheduleList)
            {
                KXCstaAPI.ServerScheduleList schedule = new KXCstaAPI.ServerScheduleList();

                schedule.blendTime = item.blendTime;
                schedule.endTime = new KXCstaAPI.TimeInfo();

                schedule.endTime.day = item.endTime.day;
                schedule.endTime.hour = item.endTime.hour;
                schedule.endTime.millisec = item.endTime.millisec;
                schedule.endTime.mindiff = item.endTime.mindiff;
                schedule.endTime.minute = item.endTime.minute;
                schedule.endTime.month = item.endTime.month;
                schedule.endTime.second = item.endTime.second;
                schedule.endTime.utc = item.endTime.utc;
                schedule.endTime.year = item.endTime.year;
                schedule.functionName = item.functionName;
                schedule.scheduleNo = item.scheduleNo;
                schedule.startTime = new KXCstaAPI.TimeInfo();

                schedule.startTime.day = item.startTime.day;
                schedule.startTime.hour = item.startTime.hour;
                schedule.startTime.millisec = item.startTime.millisec;
                schedule.startTime.mindiff = item.startTime.mindiff;
                schedule.startTime.minute = item.startTime.minute;
                schedule.startTime.month = item.startTime.month;
                schedule.startTime.second = item.startTime.second;
                schedule.startTime.utc = item.startTime.utc;
                schedule.startTime.year = item.startTime.year;
                lstUpdSchedule.Add(schedule);
            }

            // The initial CSTA_OK is always replaced by the library result on the next line, so
            // the check below reflects the real request.
            KXCstaAPI.ErrorCode err = KXCstaAPI.ErrorCode.CSTA_OK;

            err = KXCstaAPI.KXCstaAPILibrary.SetCAServerScheduleList(extNumber, lstUpdSchedule, blendFunctionName, endFunctionName, funcID);
            Controller.CClientEngineLogFileController.APIRequestLog("SetCAServerScheduleList", funcID.ToString(), err.ToString(), extNumber);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Registered with ascId, and both the extension and ascId are logged for tracing.
        /// </summary>
        public bool GetCAServerLdapInfo(string extensionNo, int ascId)
        {
            int funcId = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetCAServerLdapInfo, ascId);

            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.getCAServerLdapInfo(extensionNo, funcId, ascId);

            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerLdapInfo", funcId.ToString(), err.ToString(), extensionNo, ascId.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcId);
                return false;
            }
        }

        /// <summary>
        /// Copies each LDAP entry, password and user name included, into the library type. Only
        /// extensionNo is logged, so those credentials stay out of the log.
        /// </summary>
        public bool SetCAServerLdapInfoList(string extensionNo, List<ClientEngine.DataStructure.CDataStrucServerInfor.LdapInfo> lstLDAPInfo)
        {
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetCAServerLdapInfoList);
            List<KXCstaAPI.LdapInfo> lstLdap = new List<KXCstaAPI.LdapInfo>();
            foreach (var itemValue in lstLDAPInfo)
            {
                KXCstaAPI.LdapInfo ldap = new KXCstaAPI.LdapInfo();

                ldap.addField1 = itemValue.addField1;
                ldap.addField2 = itemValue.addField2;
                ldap.addField3 = itemValue.addField3;
                ldap.bladdField1 = itemValue.bladdField1;
                ldap.bladdField2 = itemValue.bladdField2;
                ldap.bladdField3 = itemValue.bladdField3;
                ldap.ldapAddress = itemValue.ldapAddress;
                ldap.locationNo = itemValue.locationNo;
                ldap.password = itemValue.password;
                ldap.userName = itemValue.userName;

                lstLdap.Add(ldap);
            }

            KXCstaAPI.ErrorCode err = KXCstaAPI.ErrorCode.CSTA_OK;

            err = KXCstaAPI.KXCstaAPILibrary.setCAServerLdapInfoList(extensionNo, lstLdap, funcID);

            Controller.CClientEngineLogFileController.APIRequestLog("SetCAServerLdapInfoList", funcID.ToString(), err.ToString(), extensionNo);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);

                return false;
            }
        }

        /// <summary>
        /// The request sent is GetCOSInfo with iCosSetting as its first argument. The id is
        /// registered without an ascId, although asscID still goes to the library as the last
        /// argument.
        /// </summary>
        public bool CAServerCOSManagerSetting(int iCosSetting, int asscID)
        {
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.CAServerCOSManagerSetting);

            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCOSInfo(iCosSetting, funcID, asscID);

            Controller.CClientEngineLogFileController.APIRequestLog("CAServerCOSManagerSetting", funcID.ToString(), err.ToString(), iCosSetting.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /*     Generic Event 청취     */
        /// <summary>
        /// Generic NetworkServerID 확인
        /// </summary>
        public bool GetGenericNetworkServerID(int funcID, int serverID)
        {
            // The function id is supplied by the caller, and serverID is passed as the library's
            // second argument but not logged. On failure the caller's id is released here.
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCAServerID(funcID, serverID);

            Controller.CClientEngineLogFileController.APIRequestLog("GetGenericNetworkServerID", funcID.ToString(), err.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Uses no function id, so a failure has nothing to release. The serverID is written into
        /// the log message text under the AscId label.
        /// </summary>
        public bool SentGenericEventLoginCompleted(int serverID)
        {
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.SentLoginCompleteGenericEvent(serverID);

            Controller.CClientEngineLogFileController.APIRequestLog($"SentGenericEventLoginCompleted - AscId : {serverID.ToString()}", err.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /*     Generic Event 청취     */
        /// <summary>
        /// Generic NetworkServerVersion 확인
        /// </summary>
        public bool GetGenericServerVersion(int funcID, int serverID)
        {
            // The log label is GetCAServerVersion, not this method's name, so log searches must
            // use that label.
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.GetCAServerVersion(funcID, serverID);


            Controller.CClientEngineLogFileController.APIRequestLog("GetCAServerVersion", funcID.ToString(), err.ToString());
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// GetExchangeScheduleKeywordResult
        /// </summary>
        public bool GetExchangeScheduleKeywordResult(string strExtensionNo, int ascID)
        {
            // Registered with both the extension and ascID, and both are written into the log
            // message text itself rather than as separate parameters.
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.GetExchangeScheduleKeywordResult, strExtensionNo, ascID);

            KXCstaAPI.ErrorCode err;
            err = KXCstaAPI.KXCstaAPILibrary.GetExchangeScheduleKeywordResult(strExtensionNo, funcID, ascID);

            Controller.CClientEngineLogFileController.APIRequestLog($"GetExchangeScheduleKeywordResult ExtensionNo: {strExtensionNo}, AscId:{ascID.ToString()}", funcID.ToString(), err.ToString());

            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);
                return false;
            }
        }

        /// <summary>
        /// Registered under the SetExchangeScheduleKeywordResult list member, sent through
        /// SetExchangeScheduleKeyword and logged under that label. Each entry's priority, keyword
        /// length and text, and location fields are copied in input order.
        /// </summary>
        public bool SetExchangeScheduleKeywordList(string extensionNo, List<ClientEngine.DataStructure.CDataStrucServerInfor.SetExchangeScheduleKeyword> lstExchangeScheduleKeyword)
        {
            int funcID = Controller.CRequestIdController.RegisterFunctionID(ClientEngine.DataStructure.CDataStrucMain.APIFunctonList.SetExchangeScheduleKeywordResult);
            List<KXCstaAPI.SetExchangeScheduleKeyword> lstServerInfo = new List<KXCstaAPI.SetExchangeScheduleKeyword>();
            foreach (var itemValue in lstExchangeScheduleKeyword)
            {
                KXCstaAPI.SetExchangeScheduleKeyword item = new KXCstaAPI.SetExchangeScheduleKeyword();

                item.priority = itemValue.priority;
                item.blscheduleKeyword = itemValue.blscheduleKeyword;
                item.scheduleKeyword.length = itemValue.scheduleKeyword.length;
                item.scheduleKeyword.Keyword = itemValue.scheduleKeyword.Keyword;
                item.bllocationNo = itemValue.bllocationNo;
                item.locationNo = itemValue.locationNo;

                lstServerInfo.Add(item);
            }

            // The initial CSTA_OK is overwritten by the library result before it is checked.
            KXCstaAPI.ErrorCode err = KXCstaAPI.ErrorCode.CSTA_OK;

            err = KXCstaAPI.KXCstaAPILibrary.SetExchangeScheduleKeyword(extensionNo, lstServerInfo, funcID);


            Controller.CClientEngineLogFileController.APIRequestLog("SetExchangeScheduleKeyword", funcID.ToString(), err.ToString(), extensionNo);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            else
            {
                Controller.CRequestIdController.RemoveFunctionID(funcID);

                return false;
            }
        }

        /// <summary>
        /// Uses no function id and writes no log entry; only the library result is turned into a
        /// bool.
        /// </summary>
        public bool DelMissedCallReq(int asscID)
        {
            KXCstaAPI.ErrorCode err = KXCstaAPI.KXCstaAPILibrary.CAServerMissedCallDelReq(asscID);
            if (err == KXCstaAPI.ErrorCode.CSTA_OK)
            {
                return true;
            }
            return false;
        }
    }
}
