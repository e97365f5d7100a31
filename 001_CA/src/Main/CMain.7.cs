/*
 * Most handlers here receive one PBX or network reply and follow the same pattern. When reqResult
 * is LinkResult, the payload is stored in static CDataBuffer fields. While boAcquisitionPBXInfo is
 * set, the reply is then passed to CAProgressingBar.AcquisitionResultHandle, and
 * CAProgressingBar_acquiredFail is called if that returns false or if an exception is caught. When
 * that flag is clear, several handlers forward the reply to myCA's extension-setting or
 * outside-line screens instead. Response_GetExtDevData also checks the port type of the extension
 * in CDataBuffer.strExt and logs out and closes the client on a type that is not allowed, while
 * CallGetContactListStatus builds contact rows for doorphones and sensors and then requests
 * extension device data.
 */
using System;
using System.Collections.Generic;
using ClientEngine.Controller;
using Components.CDialog;
using ClientEngine.DataStructure;

using System.Windows.Forms;
using System.Net.Sockets;
using AxWMPLib;
using CA.Main;
using CA.Login;
using CA.Logout;
using CA.DataBase;
using CA.DataStructure;
using CA.Contact;
using LdapCommunicationsHelper;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;

namespace CA.Main
{
    //==================================================================================== 
    //mainForm
    //====================================================================================
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region Contact MSW

        //==================================================================================== 
        // Response_GetFeatureList
        //====================================================================================
        /// <summary>
        /// Response_GetFeatureList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetFeatureList(ClientEngine.DataStructure.CDataStructGetListMember.GetFeatureList result)
        {
            // The network acquisition object sees the reply first. If
            // ProcessCANetworkAcquisitionCallBack returns true, the handler stops here, so neither
            // the feature list nor the PBX progress bar is touched.
            if (CA.Login.CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CA.Login.CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetFeatureList, result.reqResult, result)) return; // a network server's step
            try
            {
                // Only a LinkResult reply carries a usable list. On any other result, the
                // previously stored feature list stays in CDataBuffer unchanged.
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    CDataBuffer.lstFeatureList = (result.listFeatureList);
                }

                // During login-time acquisition, every reply is reported to the progress bar,
                // whatever its result. It is reported under the GetSystemInformation entry, as the
                // system ID, extension group and trunk group handlers below also do.
                if (boAcquisitionPBXInfo)
                {
                    bool bosuccess = false;
                    // When AcquisitionResultHandle returns false, the whole acquisition is ended
                    // as failed through CAProgressingBar_acquiredFail.
                    bosuccess = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                    if (!bosuccess)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception ef)
            {
                // Any exception is logged with its message only and ends acquisition as failed,
                // instead of propagating to the caller of this callback.
                LoggerIF.CErrorLog.writeError("[CMain : Response_GetFeatureList -crash]" + ef.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// True when the version text starts with a number (e.g. "4.1", "004.10000") of at least
        /// the given version.
        /// </summary>
        private static bool IsSoftwareVersionAtLeast(string strVersion, double minVersion)
        {
            // Finds the first run of digits in the text, optionally followed by one dot and more
            // digits, and compares it as a single decimal number. For example, "V004.10000"
            // matches "004.10000", which parses to 4.1 and passes a minimum of 4.1. "4.09" gives
            // 4.09 and fails. "4.10" also gives 4.1, so it counts as equal. Null becomes an empty
            // string, finds no match and returns false.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(strVersion ?? string.Empty, @"\d+(\.\d+)?");
            double version;
            // The invariant culture keeps '.' as the decimal separator on every locale. The &&
            // chain stops at the first false, so a failed match or parse returns false without
            // comparing.
            return match.Success
                && double.TryParse(match.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out version)
                && version >= minVersion;
        }

        /// <summary>
        /// Runs on the system information reply. On LinkResult it records revision strings, PBX
        /// type, the contact limit, CTI and software versions, region code and timer info, and
        /// shows them on the progress dialog. It ends acquisition as failed when the software
        /// version is below 4.1. It then reports the reply like the other handlers.
        /// </summary>
        public void Response_GetSystemInformation(ClientEngine.DataStructure.CDataStrucPBXControl.GetSystemInformation result)
        {
            try
            {
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    // The revision text is split twice, so strTemp and tempCurrRevision are
                    // separate arrays with the same values; changing one does not change the
                    // other.
                    latestRevStr = CAcqInfoFrmPBX.GetRevisionsStr(result.revision);

                    CAcqInfoFrmPBX.strTemp = latestRevStr.Split(',');
                    CAcqInfoFrmPBX.tempCurrRevision = latestRevStr.Split(',');

                    // The previously saved revision comes from the Revision column of the app-info
                    // record. If the record is not found, CDataBuffer.Revision keeps whatever it
                    // held before.
                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                    {
                        string dbRevision = CWrapManager.Get("Revision").ToString();

                        // A non-empty saved string becomes one array element per comma-separated
                        // field. An empty string sets Revision to null, so the previous-revision
                        // log below writes nothing.
                        if (dbRevision != null && !"".Equals(dbRevision))
                        {
                            CDataBuffer.Revision = new string[70];
                            CDataBuffer.Revision = dbRevision.Split(',');
                        }
                        else
                        {
                            CDataBuffer.Revision = null;
                        }
                    }

                    Console.WriteLine("[LATEST REVISION NUMBER]");
                    LoggerIF.CDebugLog.writeInfo("[LATEST REVISION NUMBER]");

                    // The current revisions are logged first and the saved ones second, each
                    // labelled by position through LogRevisionNumber.
                    LogRevisionNumber(CAcqInfoFrmPBX.strTemp);

                    Console.WriteLine("[PREVIOUS REVISION NUMBER]");
                    LoggerIF.CDebugLog.writeInfo("[PREVIOUS REVISION NUMBER]");

                    LogRevisionNumber(CDataBuffer.Revision);

                    // The PBX type is stored in CDataBuffer and also handed to CDataStrucPBXEvent.
                    CDataBuffer.PBX_Type = result.pbxType;
                    CDataStrucPBXEvent.SetPBXType(CDataBuffer.PBX_Type);

                    // The contact limit is only changed while it still holds 1000; any other value
                    // already set is kept. GX150 raises it to 2000, IPLink_MPR41 and K2 raise it
                    // to 6000, and IPLink and every other type keep 1000. For example, a GX150
                    // reply sets 2000, and a later reply then finds 2000 and leaves it alone.
                    if (CA.DataBase.CDB_SETTING.m_MaxLimit == 1000)
                    {
                        switch (CDataBuffer.PBX_Type)
                        {
                            case ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_IPLink:
                                CA.DataBase.CDB_SETTING.m_MaxLimit = 1000;
                                break;
                            case ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_GX150:
                                CA.DataBase.CDB_SETTING.m_MaxLimit = 2000;
                                break;
                            case ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_IPLink_MPR41:
                            case ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_K2:
                                CA.DataBase.CDB_SETTING.m_MaxLimit = 6000;
                                break;
                            default:
                                CA.DataBase.CDB_SETTING.m_MaxLimit = 1000;
                                break;
                        }
                    }

                    // Each value is shown on the progress dialog as it is stored, so the user sees
                    // the PBX type, CTI version, region code and software version during login.
                    CAProgressingBar.updateLabel("PBX Type: " + result.pbxType.ToString());
                    CDataBuffer.CTI_Version = result.ctiVersion;
                    CAProgressingBar.updateLabel("CTI Version: " + result.ctiVersion);
                    CDataBuffer.Region_Code = result.regionCode;
                    CAProgressingBar.updateLabel("PBX Region Code: " + result.regionCode);
                    CDataBuffer.Software_Version = result.softwareVersion;
                    // M-PR4.1: the PBX's main software at version 4.1 or later (checked below).
                    CDataBuffer.IsNewMPR4_1 = IsSoftwareVersionAtLeast(result.softwareVersion, 4.1);
                    // The CTI version and region code are also written to the version log, but the
                    // software version is written only to the progress label.
                    CAProgressingBar.updateLabel("Software Version:" + result.softwareVersion);

                    //Get timer order ExID, 
                    CDataBuffer.Timer_Info = result.timeInfor;

                    //write PBX version to log
                    LoggerIF.CVersionLog.writeInfo("PBX Type: " + result.pbxType.ToString());
                    LoggerIF.CVersionLog.writeInfo("PBX CTI Version: " + result.ctiVersion);
                    LoggerIF.CVersionLog.writeInfo("PBX Region Code: " + result.regionCode);

                    //[Road to 6.0] Checking M-PR4.1 to redirect to new PBX connection
                    if (!CDataBuffer.IsNewMPR4_1)
                    { 
                        // A software version below 4.1, or one that cannot be parsed, ends
                        // acquisition as failed here. Execution still continues to the progress
                        // report below.
                        CAProgressingBar_acquiredFail();
                    }
                }

                // The progress report runs for every reqResult, including failures, so
                // AcquisitionResultHandle decides how a failed reply affects the run.
                if (boAcquisitionPBXInfo)
                {
                    bool bosuccess = false;
                    bosuccess = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                    if (!bosuccess)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception er)
            {
                // An exception anywhere above, for example from the Revision lookup, is logged and
                // ends acquisition as failed.
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetSystemInformation - crash] " + er.Message.ToString() + "\n");
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Builds one log line that labels each revision by its position. Positions 3, 4 and 14
        /// onward have no label, so only the separating space is added and their values are not
        /// written. For example, {"5","7","2"} gives "[FEATURE_LIST] - 5 [TRUNK_GROUP_LIST] - 7
        /// [EXTENSION_GROUP] - 2 ".
        /// </summary>
        public void LogRevisionNumber(String[] acqInfo)
        {
            // A null or empty array writes nothing at all, not even an empty line.
            if (acqInfo != null)
            {
                if (acqInfo.Length > 0)
                {
                    String str = "";

                    for (int i = 0; i < acqInfo.Length; i++)
                    {
                        // The switch is on the index, not the value, so the labels depend on the
                        // PBX keeping its comma-separated revisions in a fixed order.
                        switch (i)
                        {
                            case 0:
                                str += "[FEATURE_LIST] - " + acqInfo[i];
                                break;
                            case 1:
                                str += "[TRUNK_GROUP_LIST] - " + acqInfo[i];
                                break;
                            case 2:
                                str += "[EXTENSION_GROUP] - " + acqInfo[i];
                                break;
                            case 5:
                                str += "[INCOMING_GROUP] - " + acqInfo[i];
                                break;
                            case 6:
                                str += "[VM_GROUP] - " + acqInfo[i];
                                break;
                            case 7:
                                str += "[TRUNK_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case 8:
                                str += "[EXTENSION_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case 9:
                                str += "[INCOMING_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case 10:
                                str += "[VM_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                            case 11:
                                str += "[SYSTEM_SPEED_DIAL] - " + acqInfo[i];
                                break;
                            case 12:
                                str += "[BROADCAST_GROUP_LIST] - " + acqInfo[i];
                                break;
                            case 13:
                                str += "[BROADCAST_GROUP_MEMBER] - " + acqInfo[i];
                                break;
                        }
                        // A space follows every position, labelled or not, so unlabelled positions
                        // leave extra spaces in the line.
                        str += " ";
                    }
                    // The same line goes to both the console and the debug log.
                    Console.WriteLine(str);
                    LoggerIF.CDebugLog.writeInfo(str);
                }
            }
        }

        /// <summary>
        /// response GetExtDevData
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetExtDevData(CDataStructGetListMember.GetExtDevData result)
        {
            // The Start and End log lines carry the extension number, so the two can be paired in
            // the debug log.
            LoggerIF.CDebugLog.writeInfo("Response_GetExtDevData - Start :" + result.extensionNumber);
            try
            {
                // CAS-31935 - CTI-Link: Auto Update contact name in "Transfer" fails.
                if (CDataBuffer.boUpdateAbsent == false)
                {
                    // With acquisition off, this reply serves the extension settings screen. The
                    // forwarding, DND, absent message and message-waiting data of the reported
                    // extension are passed to myCA.
                    if (boAcquisitionPBXInfo == false)
                    {
                        if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                        {
                            // absence message			
                            myCA.ExtSettingUpdateExtInfor(result.extensionNumber, result.FwdDnd, result.AbsentMessage, result.listMessageWaiting);
                            // Only a reply for CDataBuffer.strExt also replaces the stored
                            // message-waiting list and port type, refreshes the message-waiting
                            // icon and refreshes conference management.
                            if (result.extensionNumber == CDataBuffer.strExt)
                            {
                                CDataBuffer.lstMessageWaiting = result.listMessageWaiting;
                                myCA.UpdateMSWIcon();
                                CDataBuffer.Port_Type = result.PhoneProperty.portType;
                                //CA50014 - CA will case wrong dammy message when port anablement is blocked?
                                UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.REFRESH, null);
                            }
                        }
                        else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                        {
                            // RequestFail tells the settings screen that acquisition failed. Any
                            // other non-LinkResult result is ignored.
                            myCA.AcquisitionFailForExtSetting();
                        }
                        // This return leaves the method before the End debug line is written.
                        return;
                    }
                    else
                    {
                        // With acquisition on, a LinkResult reply is checked against the list of
                        // allowed port types, but only when it is for CDataBuffer.strExt.
                        if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                        {
                            bool bosuccess = false;

                            //filter dn type
                            List<ClientEngine.DataStructure.CDataStrucMain.PortType> lstPortType = new List<ClientEngine.DataStructure.CDataStrucMain.PortType>();
                            // These are the port types that may stay logged in. A type not in this
                            // list triggers the invalid phone type path below.
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.Data);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.Cordless);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.ResideOnHybrid1DSS);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.ResideOnHybrid2DSS);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.OPX);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.SIP);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.VIRTUAL);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.UCS);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.IC_SLT);
                            lstPortType.Add(ClientEngine.DataStructure.CDataStrucMain.PortType.Unknown);

                            // CAS-3357-92243 - WebC: CA's hunt group setting function is not available
                            if (result.extensionNumber == CDataBuffer.strExt)
                            {
                                CDataBuffer.Port_Type = result.PhoneProperty.portType;
                                //CAS-34875 - CA displays "Phone type not supported" for Swedish SIP extension users
                                if (result.PhoneProperty.portType == ClientEngine.DataStructure.CDataStrucMain.PortType.OPX)
                                {
                                    int iphonememcode = result.PhoneProperty.phoneCode;
                                    if (OPX_PHONE_CODE == iphonememcode)
                                    {
                                        bosuccess = true;
                                    }
                                }
                                // The single | evaluates both sides. For example, SIP is listed
                                // and passes; OPX with a phoneCode other than OPX_PHONE_CODE
                                // passes; OPX with OPX_PHONE_CODE, or any type absent from the
                                // list, is rejected.
                                if (!(lstPortType.Contains(result.PhoneProperty.portType)) | bosuccess)
                                {
                                    // Rejection clears the acquisition flag and hides the password
                                    // dialog if it is still open. It also resets a stored
                                    // Auto_Login of 1 to 0 and saves the table, before showing the
                                    // invalid phone type message.
                                    boAcquisitionPBXInfo = false;
                                    if (CALogin.PasswordEntryDialog != null && !CALogin.PasswordEntryDialog.IsDisposed)
                                    {
                                        CALogin.PasswordEntryDialog.Hide();
                                    }

                                    if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
                                    {
                                        int iauto = (int)CWrapManager.Get("Auto_Login"); //1 IS Auto Login
                                        if (iauto == 1)
                                        {
                                            CWrapManager.Set("Auto_Login", 0);
                                            CWrapManager.UpdateTable(CEnum.DBTBL_INTEGER.db_appInfo);
                                        }
                                    }
                                    CMessageBox.buttontype buttontype = CMessageBox.buttontype.OKOnly;
                                    CMessageBox.iconType icontype = CMessageBox.iconType.Warning;
                                    DialogResult cFrmMsgBoxResult = CMessageBox.GetInstances().showMsg(CConstant.GetInstance.ErrMsg_InvalidPhoneType, buttontype, CLogin.GetCAErrorTitle(), icontype);

                                    // CA.Log4 Log
                                    LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - Device type Not support] " + result.PhoneProperty.portType.ToString());

                                    // The client logs out and closes. The return skips the
                                    // progress updates and the End debug line.
                                    CLogout.CALogout();
                                    CAClose(true);
                                    return;
                                }

                                //To add Sensor List and Doorphone List in Contact List
                                ProceedAfterGetExtDevData();
                            }
                            // If the user cancelled acquisition, the progress bar is updated with
                            // false and acquisition is ended as failed, for any extension.
                            if (CAcqInfoFrmPBX.boStopAcqPBXInfo)
                            {
                                CAcqInfoFrmPBX.updateProgressBar(19, false);
                                LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - user click cancel button] ");
                                CAProgressingBar_acquiredFail();
                            }
                            else
                            {
                                // For every extension replied during acquisition, not only the
                                // client's own, myCA receives the forwarding and absent message.
                                // The stored message-waiting list is also replaced with this
                                // reply's list.
                                if (boAcquisitionPBXInfo)
                                {
                                    CAcqInfoFrmPBX.updateProgressBar(19, true);
                                    myCA.ForwardSetting(result.FwdDnd, result.ascId);
                                    myCA.AbsentMessage(result.extensionNumber, result.AbsentMessage, result.ascId, -1);
                                    //CA40451 : GXW450 CA does not support ABSENT MESSAGE.
                                    CDataBuffer.lstMessageWaiting = result.listMessageWaiting;
                                    myCA.UpdateMSWIcon();
                                }
                            }
                        }
                        else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Released)
                        {
                            if (CAcqInfoFrmPBX.boStopAcqPBXInfo)
                            {
                                CAcqInfoFrmPBX.updateProgressBar(19, false);
                                LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - user click cancel button] ");
                                CAProgressingBar_acquiredFail();
                            }
                        }
                        else
                        {
                            // Any other result during acquisition, such as RequestFail, updates
                            // the progress bar with false and ends acquisition as failed.
                            CAcqInfoFrmPBX.updateProgressBar(19, false);
                            LoggerIF.CErrorLog.writeError("[CMain:Response_GetExtDevData - API request Fail] ");
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
                else if (CDataBuffer.boUpdateAbsent == true)
                {
                    // In absent-update mode, each Released reply counts CounterAbsent down by one
                    // and advances the progress bar with success. Neither happens while the
                    // counter holds -123.
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.Released)
                    {
                        //mask set, set bit-value to 0
                        if (CDataBuffer.CounterAbsent != -123)
                        {
                            CDataBuffer.CounterAbsent--;
                            myCA.UpdateProgressBar(true);
                        }
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        // A failed request marks the progress bar with false, without ending any
                        // acquisition.
                        myCA.UpdateProgressBar(false);
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        // A LinkResult reply applies the forwarding and absent message for the
                        // reported extension.
                        myCA.ForwardSetting(result.FwdDnd, result.ascId);
                        myCA.AbsentMessage(result.extensionNumber, result.AbsentMessage, result.ascId, -1);
                    }
                }
            }
            catch (Exception er)
            {
                // The catch calls CAProgressingBar_acquiredFail in every mode, including when no
                // acquisition is running.
                LoggerIF.CErrorLog.writeError("[CMain :GetExtDevData -crash] " + er.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
            // Reached on every path except the two early returns above.
            LoggerIF.CDebugLog.writeInfo("CMain :Response_GetExtDevData - End :" + result.extensionNumber);
        }

        //==================================================================================== 
        // Response_GetSystemID
        //====================================================================================
        /// <summary>
        /// Response_GetSystemID
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetSystemID(ClientEngine.DataStructure.CDataStrucPBXControl.GetSystemID result)
        {
            try
            {
                // The system ID is stored only from a LinkResult reply; other results keep the
                // previous value.
                if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    CDataBuffer.SystemID = result.systemID;
                }

                // As with the feature list, the reply is reported to the progress bar under
                // GetSystemInformation, whatever its result.
                if (boAcquisitionPBXInfo)
                {
                    bool bosuccess = false;
                    bosuccess = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                    if (!bosuccess)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CMain:Response_GetSystemID - crash ]" + er.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        //==================================================================================== 
        // Response_GetExtensionGroupList
        //====================================================================================
        /// <summary>
        /// Response_GetExtensionGroupList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetExtensionGroupList(ClientEngine.DataStructure.CDataStructGetListMember.GetExtensionGroupList result)
        {
            try
            {
                // CAS-41598 Ncall CA does not work after CA Login screen
                if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer)
                {
                    // A reply for the network server goes only to the network acquisition object.
                    // Neither the PBX buffers nor the settings screen see it, whether or not
                    // acquisition is running.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetExtensionGroupList, result.reqResult, result);
                    return;
                }
                //CAS-41548 Ncal Logging is unable to login with system saving record.
                if (boAcquisitionPBXInfo == false)
                {
                    // With acquisition off, the group list goes to the extension settings screen,
                    // and RequestFail reports a failure there.
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        myCA.ExtSettingGetExtensionGroupListResponse(result.listExtensionGroupList);
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        myCA.AcquisitionFailForExtSetting();
                    }
                }
                else
                {
                    // A null list on LinkResult keeps the previously stored group list, so later
                    // counts against lstGetExtensionGroupList still find a list.
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        // Response CA50081 CA does not get system phonebook CA50254 CA keeps acquiring PBX information.
                        if (result.listExtensionGroupList != null)
                        {
                            CDataBuffer.lstGetExtensionGroupList = (result.listExtensionGroupList);
                        }
                    }
                    if (boAcquisitionPBXInfo)
                    {
                        bool bosuccess = false;
                        bosuccess = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                        if (!bosuccess)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CMain: GetExtensionGroupList- crash]" + er.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        //==================================================================================== 
        // Response_GetExtensionGroupMember
        //====================================================================================
        /// <summary>
        /// Response_GetExtensionGroupMember
        /// </summary>
        /// <param name="result"></param>	
        public void Response_GetExtensionGroupMember(ClientEngine.DataStructure.CDataStructGetListMember.GetExtensionGroupMember result)
        {
            try
            {
                // CAS-41598 Ncall CA does not work after CA Login screen
                if (result.ascId == ClientEngine.DataStructure.CDataStrucServerInfor.serverType.networkServer)
                {
                    // As in the group list handler, network server replies are routed to the
                    // network acquisition object and nothing else.
                    CAcqInfoFrmNetwork.GetInstance.ProcessCANetworkAcquisitionCallBack(CAcqInfoFrmNetwork.CANetworkAcqInfoAPIList.GetExtensionGroupMember, result.reqResult, result);
                    return;
                }
                //CAS-41548 Ncal Logging is unable to login with system saving record.
                if (boAcquisitionPBXInfo == false)
                {
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        // The member list first goes to the extension settings screen. When auto
                        // update of contact names is pending, it is also merged into the shared
                        // member dictionary.
                        myCA.ExtSettingGetExtensionGroupMemberResponse(result.listExtensionGroupMemberList);
                        //CAS-36087 - WebC: Touch Pad Call Attempt keep dialing contact that not belong to any extension group but CA show related extension as selected
                        if (CDataBuffer.bIsAutoUpdateRetreiveContactName)
                        {
                            // The dictionary is created on first use and keyed by deviceNumber. A
                            // later member with the same device number overwrites the earlier one.
                            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null)
                            {
                                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();
                            }
                            for (int i = 0; i < result.listExtensionGroupMemberList.Count; ++i)
                            {
                                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[result.listExtensionGroupMemberList[i].deviceNumber] = result.listExtensionGroupMemberList[i];
                            }
                            // The flag is cleared before the contact names are rebuilt, so one
                            // request triggers one rebuild.
                            CDataBuffer.bIsAutoUpdateRetreiveContactName = false;
                            UpdateContactNameFromPBXList();
                        }
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        myCA.AcquisitionFailForExtSetting();
                    }
                }
                else
                {
                    if (result.reqResult != ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                        {
                            // Only RequestFail sets boCallBackFail; Released and other results
                            // leave it unchanged.
                            boCallBackFail = true;
                        }
                    }

                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        // During acquisition, each member is stored in the same dictionary keyed
                        // by deviceNumber.
                        if (result.listExtensionGroupMemberList != null)
                        {
                            if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary == null)
                            {
                                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary = new Dictionary<string, CDataStructGetListMember.ExtensionGroupMember>();
                            }

                            for (int i = 0; i < result.listExtensionGroupMemberList.Count; ++i)
                            {
                                GlobalData.CAcqInfo.ExtensionGroupMemberDictionary[result.listExtensionGroupMemberList[i].deviceNumber] = result.listExtensionGroupMemberList[i];
                                // A member with a non-zero psNo also triggers a SxdpMaster system
                                // data request for its device number.
                                if (result.listExtensionGroupMemberList[i].psNo != 0)
                                {
                                    CClientEngineClientIF.GetSystemDataInfoSxdpMaster(result.listExtensionGroupMemberList[i].deviceNumber);
                                }

                            }
                        }
                    }

                    // When callBackCount equals the number of stored extension groups and a
                    // failure was seen, both are reset and a single error is logged.
                    if (callBackCount == CDataBuffer.lstGetExtensionGroupList.Count && boCallBackFail == true)
                    {
                        callBackCount = 0;
                        boCallBackFail = false;
                        LoggerIF.CErrorLog.writeError("[CMain : Response_GetExtensionGroupMember - RequestFail");
                    }

                    // This progress report runs after the failure bookkeeping, whatever the
                    // reply's result.
                    if (boAcquisitionPBXInfo)
                    {
                        bool bosuccess = false;
                        bosuccess = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                        if (!bosuccess)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                LoggerIF.CErrorLog.writeError("[CMain-Response_GetExtensionGroupMember-crash]" + er.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Returns true as soon as one contact row's Door_No (for Doorphone) or Sensor_No (for
        /// Sensor) text equals strNo. The match is exact text, so "003" does not match "3". An
        /// empty table or any other contact type returns false.
        /// </summary>
        private static bool IsExistDoorphoneAndSensor(string strNo, int iContactType)
        {
            bool boReturn = false;
            foreach (var row in CDataBuffer.dtblContactList.Rows)
            {
                switch (iContactType)
                {
                    case (int)CEnum.ContactType.Doorphone:
                        if (((DataRow)row)["Door_No"].ToString().Equals(strNo))
                        {
                            boReturn = true;
                        }
                        break;
                    case (int)CEnum.ContactType.Sensor:
                        if (((DataRow)row)["Sensor_No"].ToString().Equals(strNo))
                        {
                            boReturn = true;
                        }
                        break;
                    default:
                        boReturn = false;
                        break;
                }

                // Stops scanning at the first match. The default case resets the flag on every
                // row, so non-door, non-sensor types never return true.
                if (boReturn)
                {
                    break;
                }
            }
            return boReturn;
        }


        /// <summary>
        /// Builds a new table with the contact list schema and adds one row per doorphone and one
        /// per external sensor. It passes the table to CWrapManager.ContactList only when at least
        /// one row was added, and does nothing while dtblContactList is null.
        /// </summary>
        private static void CallGetDoorphoneAndSensorList()
        {
            if (CDataBuffer.dtblContactList != null)
            {
                DataTable dtblnew = CDtblSchema.Schema(CEnum.DBTBL_INTEGER.db_contactlist, false);

                if (CDataBuffer.lstDoorphoneList != null)
                {
                    foreach (CDataStructGetListMember.DoorphoneList door in CDataBuffer.lstDoorphoneList)
                    {
                        string doorphoneno;
                        // For the four listed PBX types the number is zero-padded to three digits,
                        // and for any other type to two. For example, "7" becomes "007" on GX150
                        // and "07" otherwise. The format pads but never truncates, so "123" stays
                        // "123". A non-numeric number makes int.Parse throw.
                        switch (CDataBuffer.PBX_Type)
                        {
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_IPLink):
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_GX150):
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_IPLink_MPR41):
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_K2):

                                doorphoneno = String.Format("{0:000}", int.Parse(door.doorPhoneNo));
                                break;
                            default:
                                doorphoneno = String.Format("{0:00}", int.Parse(door.doorPhoneNo));
                                break;
                        }
                        string strname = door.memberName;

                        if ((CDataBuffer.boIsServerMode == false) || CDataBuffer.boIsServerMode)
                        {
                            DataRow drow = dtblnew.NewRow();
                            // A doorphone with an empty name is shown as "Door " plus its padded
                            // number, for example "Door 007".
                            if (strname.Equals(""))
                            {
                                drow["Contact_Name"] = "Door " + doorphoneno;
                            }
                            else
                            {
                                drow["Contact_Name"] = strname;
                            }
                            drow["Door_No"] = doorphoneno;
                            drow["Contact_Type"] = (int)CEnum.ContactType.Doorphone; //1
                            // New contacts go into the group whose ID is in the first row of the
                            // group table, or into Other when that table is empty.
                            if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                            {
                                drow["Contact_Group"] = CDataBuffer.dtblContactGroupList.Rows[0]["ID"];
                            }
                            else
                            {
                                drow["Contact_Group"] = (int)CEnum.ContactGroup.Other;
                            }
                            // Each row is marked Complete in Ext_Flag, like the sensor rows below.
                            drow["Ext_Flag"] = (int)CEnum.Complete.Complete;
                            dtblnew.Rows.Add(drow);
                        }
                    }
                }

                if (CDataBuffer.lstExternalSensorList != null)
                {
                    foreach (CDataStructGetListMember.ExternalSensorList senser in CDataBuffer.lstExternalSensorList)
                    {
                        string sensorNo;
                        // Sensor numbers use the same padding rule as doorphone numbers.
                        switch (CDataBuffer.PBX_Type)
                        {
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_IPLink):
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_GX150):
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_IPLink_MPR41):
                            case (ClientEngine.DataStructure.CDataStrucMain.PBXType.PBX_GXW_K2):

                                sensorNo = String.Format("{0:000}", int.Parse(senser.sensorNo));
                                break;
                            default:
                                sensorNo = String.Format("{0:00}", int.Parse(senser.sensorNo));
                                break;
                        }

                        string strname = senser.memberName;

                        if ((CDataBuffer.boIsServerMode == false) || CDataBuffer.boIsServerMode)
                        {
                            DataRow drow = dtblnew.NewRow();
                            if (strname.Equals(""))
                            {
                                // A sensor with an empty name is shown as "Sensor " plus its
                                // padded number.
                                drow["Contact_Name"] = "Sensor " + sensorNo;
                            }
                            else
                            {
                                drow["Contact_Name"] = strname;
                            }
                            drow["Sensor_No"] = sensorNo;
                            drow["Contact_Type"] = (int)CEnum.ContactType.Sensor;
                            if (CDataBuffer.dtblContactGroupList.Rows.Count > 0)
                            {
                                drow["Contact_Group"] = CDataBuffer.dtblContactGroupList.Rows[0]["ID"];
                            }
                            else
                            {
                                drow["Contact_Group"] = (int)CEnum.ContactGroup.Other;
                            }

                            drow["Ext_Flag"] = (int)CEnum.Complete.Complete;
                            dtblnew.Rows.Add(drow);
                        }
                    }
                }

                // An empty table is not passed on, so the stored contact list is left untouched
                // when there are no doorphones or sensors.
                if (dtblnew.Rows.Count != 0)
                {
                    CWrapManager.ContactList(dtblnew, -1, false, true);
                }
            }
        }

        //For other clients access
        static public void CallGetContactListStatus()
        {
            //if servermode_off , Status must copy from CDataBuffer.dtblContactList
            if ((CDataBuffer.dtblContactList != null) && (CDataBuffer.dtblContactList.Rows.Count == 0) && !CDataBuffer.boIsServerMode)
            {
                //copy from pbxList
                if (!CCpyPBXList.GetInstance().CpyPBXList(true))
                {
                    // If copying the PBX list fails, the method returns here. The extension flag
                    // update and the device data request below then do not run.
                    LoggerIF.CErrorLog.writeError("Setup contact list fail");
                    return;
                }
                else
                {
                    // After a successful copy, m_CopyPBX is cleared and the doorphone and sensor
                    // rows are added.
                    CCpyPBXList.GetInstance().m_CopyPBX = false;
                    CallGetDoorphoneAndSensorList();
                }
            }
            else if ((CDataBuffer.dtblContactList != null) && (CDataBuffer.dtblContactList.Rows.Count == 0) && (int)CDataBuffer.CurrentCAMode != (int)CEnum.CA_MODE.StandAlone && CDataBuffer.boIsServerMode)
            {
                // In server mode, outside stand-alone, an empty contact list only gets doorphone
                // and sensor rows; the PBX list is not copied.
                CallGetDoorphoneAndSensorList();
            }

            // Extension flags are refreshed whether or not any rows were added above.
            CAcqInfoFrmPBX.updateExtFlag();
            //CB30008 - WebC: System Contact List changes cause system crash after client login [Begin]
            CDataBuffer.dtblContactListBuffer = CDataBuffer.dtblContactList;
            //CB30008 - WebC: System Contact List changes cause system crash after client login [End]

            //Update switchboard list
            if ((int)CDataBuffer.CurrentCAMode != (int)CEnum.CA_MODE.StandAlone)
            {
                // Device data is requested only outside stand-alone mode and only when the user
                // has not cancelled acquisition.
                if (!CAcqInfoFrmPBX.boStopAcqPBXInfo)
                {
                    CAcqInfoFrmPBX.callGetExtDevData(null);
                }
            }
        }

        //==================================================================================== 
        // Response_GetTrunkGroupList
        //====================================================================================
        /// <summary>
        /// Response_GetTrunkGroupList
        /// </summary>
        /// <param name="result"></param>
        public void Response_GetTrunkGroupList(ClientEngine.DataStructure.CDataStructGetListMember.GetTrunkGroupList result)
        {
            try
            {
                // With acquisition off, the trunk group list goes to the outside line screen, and
                // RequestFail reports a failure there.
                if (boAcquisitionPBXInfo == false)
                {
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        myCA.OutsideLineGetOutsideLineGroupListResponse(result.listTrunkGroupList);
                    }
                    else if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        myCA.AcquisitionFailForOutsideLine();
                    }
                }
                else
                {
                    if (result.reqResult == ClientEngine.DataStructure.CDataStrucMain.RequestCommonResult.LinkResult)
                    {
                        // During acquisition, a null list on LinkResult keeps the previously
                        // stored trunk group list.
                        if (result.listTrunkGroupList != null)
                        {
                            CDataBuffer.lstTrunkGroupList = (result.listTrunkGroupList);
                        }
                    }
                    // Reported under GetSystemInformation like the other list replies. A false
                    // return ends acquisition as failed.
                    if (boAcquisitionPBXInfo)
                    {
                        bool bosuccess = false;
                        bosuccess = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);
                        if (!bosuccess)
                        {
                            CAProgressingBar_acquiredFail();
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Exceptions are logged and end acquisition as failed, in either mode.
                LoggerIF.CErrorLog.writeError("[CMain : GetTrunkGroupList -crash]" + er.Message.ToString());
                CAProgressingBar_acquiredFail();
            }
        }

        #endregion
    }
}
