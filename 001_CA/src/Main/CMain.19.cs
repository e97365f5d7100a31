/*
 * Handles several jobs for the main window: it completes the PBX information acquisition, keeps
 * contact names in step with the PBX extension list, stores UM group replies, gates third-party
 * CRM requests on the iLink option, and relays events between the application and an Outlook
 * add-in. Acquisition runs IsNetworkServerRequired, then either connects to the network server or
 * goes straight to AcquiredSuccess. AcquiredSuccess moves itself onto the UI thread before it
 * reports success to the progress bar. The Outlook relay only works between ConnectOutlookEvents
 * and DisconnectOutlookEvents, which add and remove the same handlers, and each relay handler does
 * nothing while outlookAddin is null.
 */
using CA.Functionlist;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClientEngine.Controller;
using CA.DataBase;
using Components.CCustomItems;
using Components.CDialog;
using CA.Login;
using CA.Network;
using CA.CallControl;
using CA.CRM;
using CA.Network;
using ClientEngine;
using CA.Contact_List;
using ClientEngine.DataStructure;
using LoggerIF;
using Components.CForm;
using Lorvolin.CA.OutlookIntegrationDataContracts;
using System.Web;

namespace CA.Main
{
    public partial class CMain : CABaseForm
    {
        #region API Database

        /// <summary>
        /// Calls CWrapManager.UpdateAPIListRecord once for each of the 22 API list tables, in the
        /// order listed: group lists and their members, the feature list, speed dial, external
        /// sensors, paging groups and the speed dial tables of tenants 1 to 8. A new table that the
        /// API delivers must be added here to be updated along with the rest.
        /// </summary>
        private void UpdateAPIDatabase()
        {
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_broadcastgrouplist);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_broadcastgroupmember);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_extgrouplist);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_extgroupmember);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_featurelist);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_icdgrouplist);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_icdgroupmember);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_speeddial);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_trunkgrouplist);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_trunkgroupmember);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_vmgrouplist);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_vmgroupmember);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_externalSensor);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_PagingGroup);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant1);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant2);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant3);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant4);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant5);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant6);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant7);
            CWrapManager.UpdateAPIListRecord(CEnum.DBTBL_INTEGER.db_SpeedDial_Tenant8);
        }

        #endregion API Database

        #region Acquisition

        
        /// <summary>
        /// Final step of a successful acquisition, reached from IsNetworkServerRequired when no
        /// network server is needed or from NetworkServer_Completed after the network server
        /// connects.
        /// </summary>
        private void AcquiredSuccess()
        {
            // The network events can arrive on a worker thread, so BeginInvoke queues this same
            // method onto the UI thread and returns without waiting; the form's controls are only
            // touched from the else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new GenericEventHandler(AcquiredSuccess));
            }
            else
            {
                // While bIsload is true the success is not reported at all; otherwise the
                // acquisition form is told it succeeded and the progress bar's success handler
                // runs with null sender and args.
                if (bIsload == false)
                {
                    CA.Login.CAcqInfoFrmPBX.GetInstance.NotifySuccess(true);
                    CAProgressingBar_acquiredSuccess(null, null);
                }
            }
        }

        /// <summary>
        /// Ends the PBX part of acquisition and decides whether a network server connection must
        /// follow before acquisition counts as successful.
        /// </summary>
        private void IsNetworkServerRequired()
        {
            // The acquisition form is first told false, and the extra timeout is switched off,
            // before the network step begins.
            CA.Login.CAcqInfoFrmPBX.GetInstance.NotifySuccess(false);
            ClientEngine.Controller.CClientEngineClientIF.SetExtraTimeOut(false);

            if (IsNetworkServerConnectionRequired())
            {
                // The CAcqNetworkFlow handlers are attached before Connect is called, so an event
                // raised during Connect still reaches NetworkServer_Completed or the conflict
                // handler.
                CAcqNetworkFlow.m_singleton.NetworkSuccess += new EventHandler(NetworkServer_Completed);
                CAcqNetworkFlow.m_singleton.NetworkConflict += new EventHandler(m_singleton_NetworkConflict);
                CAcqNetworkFlow.m_singleton.Connect();

                // The NetworkAcqCtrl fail and success events go to handlers on myCA, while its
                // conflict event shares this form's conflict handler with CAcqNetworkFlow.
                CA.Network.NetworkAcqCtrl.m_singleton.NetworkFail += new EventHandler<Components.CCustomItems.EventArgs<int>>(myCA.m_singleton_NetworkFail);
                CA.Network.NetworkAcqCtrl.m_singleton.NetworkSuccess += new EventHandler<Components.CCustomItems.EventArgs<int>>(myCA.m_singleton_NetworkSuccess);
                CA.Network.NetworkAcqCtrl.m_singleton.NetworkConflict += new EventHandler(m_singleton_NetworkConflict);
            }
            else
            {
                // No network server is needed, so success is reported at once, on whatever thread
                // called this method.
                AcquiredSuccess();
            }
        }

        /// <summary>
        /// Shared by both network singletons: it shows the conflicting-server error box and does
        /// not change the acquisition state itself.
        /// </summary>
        private void m_singleton_NetworkConflict(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Re-posts itself with the original sender and args packed into an object array,
                // because the message box has to be shown on the UI thread.
                this.BeginInvoke(new GenericEventHandlerWithArgs(m_singleton_NetworkConflict), new object[] { sender, e });
            }
            else
            {
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.MXBMSG_CONFLICTSERVER,
                                                CMessageBox.buttontype.OKOnly,
                                                Login.CLogin.GetCAErrorTitle(),
                                                CMessageBox.iconType.Error);
            }
        }

        private void NetworkServer_Completed(object sender, EventArgs e)
        {
            // While bIsMainServerLanDisconnected is set, a completed network connection does not
            // finish acquisition.
            if (bIsMainServerLanDisconnected == false)
            {
                AcquiredSuccess();
            };
        }

        #endregion Acquisition

        /// <summary>
        /// Reads the ContactNameAutoUpdate option and returns false unless the client is a console
        /// or console trial and not in server mode. For example, server mode in console mode gives
        /// false before the database is read.
        /// </summary>
        private bool IsContactNameAutoUpdateEnabled()
        {
            bool contactnameautoupdate = false;
            if (CDataBuffer.boIsServerMode == true || (CDataBuffer.CurrentCAMode != CEnum.CAMode.console && CDataBuffer.CurrentCAMode != CEnum.CAMode.consoletrial))
            {
                return false;
            }

            // Option values sit in row 1 of the option table; if that row is not found, the option
            // counts as off.
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                // A DBNull value counts as off, because casting DBNull to bool would throw.
                if (CWrapManager.Get("ContactNameAutoUpdate") != DBNull.Value)
                {
                    contactnameautoupdate = (bool)CWrapManager.Get("ContactNameAutoUpdate");
                }
            }

            return contactnameautoupdate;
        }

        /// <summary>
        /// Renames contacts whose office phone matches a PBX extension number to that extension's
        /// member name. It edits the rows of CDataBuffer.dtblContactList in place, collects a copy
        /// of each changed row, saves only those copies and refreshes the grid with them.
        /// </summary>
        public void UpdateContactNameFromPBXList()
        {
            try
            {
                // Clone copies only the schema, so this table starts empty and ends up holding
                // only the rows changed below.
                var updatedContactTable = CDataBuffer.dtblContactList.Clone();

                if (GlobalData.CAcqInfo.ExtensionGroupMemberDictionary != null)
                {
                    foreach (var pair in GlobalData.CAcqInfo.ExtensionGroupMemberDictionary.Values)
                    {
                        // Single quotes are doubled because the number goes into a DataTable
                        // filter string: "10'1" becomes '10''1'. A null number is formatted as an
                        // empty string, so the filter becomes Phone_Office = ''.
                        string deviceNumberValue = pair.deviceNumber == null ? null : pair.deviceNumber.Replace("'", "''");
                        string rowSearch = string.Format("{0} = '{1}'", "Phone_Office", deviceNumberValue);
                        // Select returns rows of the contact buffer itself, not copies, so the
                        // assignments below change the buffered contact list directly.
                        var rows = CDataBuffer.dtblContactList.Select(rowSearch);

                        if (rows.Length > 0)
                        {
                            foreach (var row in rows)
                            {
                                var memberName = row["Contact_Name"].ToString();
                                // A null member name never equals the row's name, so such a
                                // contact always goes to the branch below, which falls back to the
                                // device number.
                                if (!memberName.Equals(pair.memberName))
                                {
                                    // With an empty member name the extension number becomes the
                                    // name: a row named "Reception" on device "101" becomes "101".
                                    if (string.IsNullOrEmpty(pair.memberName))
                                    {
                                        row["Contact_Name"] = pair.deviceNumber;
                                    }
                                    else
                                    {
                                        row["Contact_Name"] = pair.memberName;
                                    }

                                    // First and last name are blanked, which leaves the single
                                    // Contact_Name field to hold the PBX-derived name.
                                    row["First_Name"] = string.Empty;
                                    row["Last_Name"] = string.Empty;
                                    // AcceptChanges commits the edit on the buffer row before
                                    // ImportRow copies it, so the copy has the new values and is
                                    // not marked as modified.
                                    row.AcceptChanges();

                                    // A contact whose name already matches is not imported, so an
                                    // unchanged list leads to no database write and no grid
                                    // refresh.
                                    updatedContactTable.ImportRow(row);
                                }

                               
                            }

                        }

                    }

                    
                    CDebugLog.writeInfo("[MAIN - UpdateContactNameFromPBXList] Save the updated contact name to database");

                    // Writes to the database and refreshes the grid only when at least one contact
                    // was renamed.
                    if (updatedContactTable.Rows.Count > 0)
                    {
                        CWrapManager.ContactList(updatedContactTable, 0, false, false);
                        myCA.UpdateGridViewDisplayName(updatedContactTable);
                    }

                    updatedContactTable.Dispose();
                }

            }
            catch (Exception ex)
            {
               
                // Any exception, including a malformed filter, is logged and ends the update; row
                // edits made before the failure stay in the buffer but are not saved.
                CErrorLog.writeError("[CMain -UpdateContactNameFromPBXList]" + ex.Message.ToString());
            }
            
        }

        /// <summary>
        /// Only a server-mode client sends the login-complete generic event, addressed with its own
        /// server ID; other modes do nothing.
        /// </summary>
        private void SentLoginCompletedNotification()
        {
            if (CDataBuffer.boIsServerMode)
            {
                CClientEngineClientIF.SentLoginCompleteGenericEvent(CDataBuffer.OwnServerAscId);
                CDebugLog.writeInfo("[CMain-SentLoginCompletedNotification] Sent Login Complete Notification");
            }
        }

        #region Zoom
        /// <summary>
        /// Records the hold type on the active call row for CallID, and only when the port type
        /// equals one of the two listed port values.
        /// </summary>
        private void SetUTHoldType(string CallID, CEnum.UTHoldType UTHoldType)
        {
            if (CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.monkey_pana_app_min_port && CDataBuffer.Port_Type != ClientEngine.DataStructure.CDataStrucMain.PortType.monkey_pana_app_max_port)
            {
                return;
            }
            try
            {
                // Rows.Find looks up CallID by the active call table's primary key; an unknown
                // call ID gives null and the method changes nothing.
                DataRow dtblRow = CClsCallControl.dtblActiveCall.Rows.Find(CallID);
                if (dtblRow != null)
                {
                    // The enum value goes into the dcUTHoldType column and is committed at once,
                    // so the row does not show as modified.
                    dtblRow["dcUTHoldType"] = UTHoldType;
                    dtblRow.AcceptChanges();
                    dtblRow = null;
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[CMain-SetUTHoldType]{0}", e.Message));
            }
        }
        #endregion

        #region UM Group
        /*------------------------------------------------------------
        Purpose: Handling the Response_GetUMGroupList event
        Parameters: result
        Returns: 
        ------------------------------------------------------------*/

        public void Response_GetUMGroupList(CDataStructGetListMember.GetUMGroupList result)
        {
            // Responses can arrive after the form is closed; returning here stops the handler from
            // touching a disposed form.
            if (IsDisposed) return;

            try
            {
                // The stored group list is replaced only by a LinkResult that carries a list; any
                // other result keeps the previous CDataBuffer.lstUMGroupList.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    if (result.listUMGroupList != null)
                    {
                        CDataBuffer.lstUMGroupList = result.listUMGroupList;
                    }
                }

                // During PBX acquisition the result goes to the progress bar, and a false return
                // from it fails the acquisition.
                if (boAcquisitionPBXInfo)
                {
                    bool result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetSystemInformation, result.reqResult, null);

                    if (!result1)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[CMain : Response_GetUMGroupList -] {0}", e.Message.ToString()));
                // An exception while handling the reply is logged and also fails the acquisition,
                // whether or not acquisition is running.
                CAProgressingBar_acquiredFail();
            }
        }

        /// <summary>
        /// Collects UM group members from replies that can come in for several groups, appending
        /// them to CDataBuffer.lstUMGroupMember and counting each reply that is not a LinkResult.
        /// </summary>
        public void Response_GetUMGroupMember(CDataStructGetListMember.GetUMGroupMember result)
        {
            if (IsDisposed) return;

            try
            {
                // Each non-LinkResult reply raises callBackCount by one, and a RequestFail also
                // sets boCallBackFail and fails the acquisition right away.
                if (result.reqResult != CDataStrucMain.RequestCommonResult.LinkResult)
                {
                    callBackCount++;

                    if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
                    {
                        boCallBackFail = true;
                        CErrorLog.writeError("[CMain : Response_GetUMGroupMember - API return fail");
                        CAProgressingBar_acquiredFail();
                    }
                }

                // Members from a LinkResult are appended and never replace earlier entries, so the
                // member list grows across all groups' replies.
                if (result.reqResult == CDataStrucMain.RequestCommonResult.LinkResult && result.listUMGroupMember != null)
                {
                    foreach (var umGroupMember in result.listUMGroupMember)
                    {
                        CDataBuffer.lstUMGroupMember.Add(umGroupMember);
                    }
                    CDebugLog.writeInfo("GetUMGroupMember API called.");
                }

                // When the count of non-LinkResult replies reaches the number of UM groups and a
                // failure was seen, both counters are cleared; for example, 3 groups with one
                // failure reset here on the third such reply. Without a failure the counter is not
                // reset on this path.
                if (callBackCount == CDataBuffer.lstUMGroupList.Count && boCallBackFail)
                {
                    callBackCount = 0;
                    boCallBackFail = false;
                    CErrorLog.writeError("[CMain : Response_GetUMGroupMember - API return fail");
                }

                // The same reply is also passed to the progress bar as the UM group member step; a
                // false return fails the acquisition.
                if (boAcquisitionPBXInfo)
                {
                    bool result1 = false;

                    result1 = CAProgressingBar.AcquisitionResultHandle(CA.Login.CAcqInfoFrmPBX.CAPBXAcqInfoAPIList.GetUMGroupMember, result.reqResult, null);

                    if (!result1)
                    {
                        CAProgressingBar_acquiredFail();
                    }
                }
            }
            catch (Exception e)
            {
                CErrorLog.writeError(string.Format("[CMain : Response_GetUMGroupMember] {0}", e.Message.ToString()));
                CAProgressingBar_acquiredFail();
            }
        }

        #endregion

        #region ThirdParty
        /// <summary>
        /// Drops the reference to the third-party CRM object and, only when the iLink option is on
        /// and a message was given, shows that message with its own text, buttons, title and icon.
        /// </summary>
        public void ThirdPartyCRM_Dispose(ErrorMessage msg)
        {
            if (thirdPartyCRM != null)
            {
                thirdPartyCRM = null;
            }

            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                bool iLinkOption = false;
                // Going through ToString lets TryParse treat DBNull as off: DBNull gives an empty
                // string, which parses to false.
                bool.TryParse(CWrapManager.Get("iLink").ToString(), out iLinkOption);
                if (iLinkOption && msg != null)
                {
                    CMessageBox.GetInstances().showMsg(msg.strMessage,
                        msg.iButtonType,
                        msg.strTitle,
                        msg.dialogIcon);
                }
            }
        }

        /// <summary>
        /// Starts a call to outgoingNumber for the third-party CRM, but only when option row 1
        /// exists, iLink parses as true and myCA is set; otherwise the request is ignored silently.
        /// </summary>
        public void ThirdPartyCRM_MakeCall(string outgoingNumber)
        {
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
            {
                bool iLinkOption = false;
                bool.TryParse(CWrapManager.Get("iLink").ToString(), out iLinkOption);
                if (myCA != null && iLinkOption)
                {
                    // The number goes through the same off-hook transfer/conference path as other
                    // calls, with all three flags false.
                    myCA.AutoTransferOrConfByOffhook(outgoingNumber, false, false, false);

                }
            }
        }

        #endregion ThirdParty

        #region Outlook Addin Methods
        /// <summary>
        /// Connects the Outlook add-in to the application in both directions. The add-in's call,
        /// contact, presence and login requests go to myCA or this form, and the application's call
        /// status, language, contact and presence changes are forwarded to the add-in by the relay
        /// handlers below.
        /// </summary>
        private void ConnectOutlookEvents()
        {
            if(outlookAddin != null)
            {
                // The eleven call-button requests share one handler on myCA, which gets the
                // specific action from the CallServiceEvtArgs.
                outlookAddin.CallController.MakeCall += new EventHandler<MakeCallEvtArgs>(myCA.CallController_MakeCall);
                outlookAddin.CallController.AnswerCall += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.HangUp += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.RedirectCall += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.TransferCall += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.HoldCall += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.ParkCall += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.RecordToVM += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.TransferToVM += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.WriteToMemo += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.RetrieveCall += new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                
                outlookAddin.CallController.ParkRetrieve += new EventHandler(myCA.CallController_ParkRetrieve);
                outlookAddin.CallController.ShowCallHistory += new EventHandler(myCA.CallController_ShowCallHistory);

                outlookAddin.ContactController.StartChat += new EventHandler<Components.CCustomItems.EventArgs<int, ChatType, string>>(myCA.ContactController_StartChat);
                outlookAddin.ContactController.GetContactMenuProperty += new EventHandler<Components.CCustomItems.EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.Contact>>(myCA.ContactController_GetContactMenuProperty);
                outlookAddin.ContactController.GetOutlookContactNameListResponse += new EventHandler<Components.CCustomItems.EventArgs<Dictionary<string, string>>>(myCA.ContactController_GetOutlookContactNameListResponse);

                outlookAddin.PresenceController.SetPresenceStatus += new EventHandler<Components.CCustomItems.EventArgs<int>>(myCA.PresenceController_SetPresenceStatus);
                outlookAddin.PresenceController.GetPresenceStatus += new EventHandler(myCA.PresenceController_GetPresenceStatus);

                // When the add-in connects, LoginController_Connected loads the presence state and
                // the Outlook names for call history.
                outlookAddin.LoginController.Connected += new EventHandler(LoginController_Connected);

                // Both call control classes raise CallStatusChanged, so call status reaches
                // Outlook from incoming and from other calls alike.
                CCallControl_IncomingCall.CallStatusChanged += new EventHandler<Components.CCustomItems.EventArgs<CallControlInfo>>(CallController_CallStatusChanged);
                CCallControl.CallStatusChanged += new EventHandler<Components.CCustomItems.EventArgs<CallControlInfo>>(CallController_CallStatusChanged);

                CA.Options.COption.LanguageUpdated += new EventHandler(SettingController_LanguageUpdated);

                CContactList.ContactChanged += new EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>>(ContactController_ContactChanged);
                CWrapManager.ContactChanged += new EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>>(ContactController_ContactChanged);

                CScreen.ContactChanged += new EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>>(ContactController_ContactChanged);
                CScreen.OwnPresenceStatusChanged += new EventHandler<Components.CCustomItems.EventArgs<string, Image>>(PresenceController_OwnPresenceStatusChanged);
                
                CScreen.PresenceStatusChanged += new EventHandler<Components.CCustomItems.EventArgs<List<PresenceServiceEvtArgs>>>(PresenceController_PresenceStatusChanged);
                CScreen.GetPresenceStatusResponse += new EventHandler<Components.CCustomItems.EventArgs<string, Image>>(PresenceController_GetPresenceStatusResponse);
                CScreen.GetContactMenuPropertyResponse += new EventHandler<Components.CCustomItems.EventArgs<string, Dictionary<Lorvolin.CA.OutlookIntegrationDataContracts.ContextMenuPropertyType, ItemProperty>>>(ContactController_GetContactMenuPropertyResponse);

                FunctionPresetManager.PresenceStatusListUpdated += new EventHandler(PresenceController_PresenceStatusListUpdated);
                
                // Incoming and connected call notifications from the call control instance are
                // also routed to this form.
                CClsCallControl.GetCallControlInstance().IncomingCallNotificationEvent += new EventHandler<Components.CCustomItems.EventArgs<string>>(CMain_IncomingCallNotificationEvent);
                CClsCallControl.GetCallControlInstance().ConnectedCallNotificationEvent += new EventHandler<Components.CCustomItems.EventArgs<string>>(CMain_ConnectedCallNotificationEvent);
            }
        }
        /// <summary>
        /// Removes every subscription made by ConnectOutlookEvents and then deregisters the
        /// add-in's controllers. Removal with a new delegate works because delegates compare equal
        /// by target and method, so myCA must be the same object that was used when connecting.
        /// </summary>
        private void DisconnectOutlookEvents()
        {
            if(outlookAddin != null)
            {
                outlookAddin.CallController.MakeCall -= new EventHandler<MakeCallEvtArgs>(myCA.CallController_MakeCall);
                outlookAddin.CallController.AnswerCall -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.HangUp -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.RedirectCall -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.TransferCall -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.HoldCall -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.ParkCall -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.RecordToVM -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.TransferToVM -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.WriteToMemo -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);
                outlookAddin.CallController.RetrieveCall -= new EventHandler<CallServiceEvtArgs>(myCA.CallController_CallButtonClicked);

                outlookAddin.CallController.ParkRetrieve -= new EventHandler(myCA.CallController_ParkRetrieve);
                outlookAddin.CallController.ShowCallHistory -= new EventHandler(myCA.CallController_ShowCallHistory);

                outlookAddin.ContactController.StartChat -= new EventHandler<Components.CCustomItems.EventArgs<int, ChatType, string>>(myCA.ContactController_StartChat);
                outlookAddin.ContactController.GetContactMenuProperty -= new EventHandler<Components.CCustomItems.EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.Contact>>(myCA.ContactController_GetContactMenuProperty);

                outlookAddin.PresenceController.SetPresenceStatus -= new EventHandler<Components.CCustomItems.EventArgs<int>>(myCA.PresenceController_SetPresenceStatus);
                outlookAddin.PresenceController.GetPresenceStatus -= new EventHandler(myCA.PresenceController_GetPresenceStatus);

                outlookAddin.ContactController.GetOutlookContactNameListResponse -= new EventHandler<Components.CCustomItems.EventArgs<Dictionary<string, string>>>(myCA.ContactController_GetOutlookContactNameListResponse);
                outlookAddin.LoginController.Connected -= new EventHandler(LoginController_Connected);

                CCallControl_IncomingCall.CallStatusChanged -= new EventHandler<Components.CCustomItems.EventArgs<CallControlInfo>>(CallController_CallStatusChanged);
                CCallControl.CallStatusChanged -= new EventHandler<Components.CCustomItems.EventArgs<CallControlInfo>>(CallController_CallStatusChanged);

                CA.Options.COption.LanguageUpdated -= new EventHandler(SettingController_LanguageUpdated);
                CContactList.ContactChanged -= new EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>>(ContactController_ContactChanged);
                CWrapManager.ContactChanged -= new EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>>(ContactController_ContactChanged);

                CScreen.ContactChanged -= new EventHandler<Components.CCustomItems.EventArgs<DataRowAction, DataTable>>(ContactController_ContactChanged);
                CScreen.OwnPresenceStatusChanged -= new EventHandler<Components.CCustomItems.EventArgs<string, Image>>(PresenceController_OwnPresenceStatusChanged);

                CScreen.PresenceStatusChanged -= new EventHandler<Components.CCustomItems.EventArgs<List<PresenceServiceEvtArgs>>>(PresenceController_PresenceStatusChanged);
                CScreen.GetPresenceStatusResponse -= new EventHandler<Components.CCustomItems.EventArgs<string, Image>>(PresenceController_GetPresenceStatusResponse);
                CScreen.GetContactMenuPropertyResponse -= new EventHandler<Components.CCustomItems.EventArgs<string, Dictionary<Lorvolin.CA.OutlookIntegrationDataContracts.ContextMenuPropertyType, ItemProperty>>>(ContactController_GetContactMenuPropertyResponse);

                FunctionPresetManager.PresenceStatusListUpdated -= new EventHandler(PresenceController_PresenceStatusListUpdated);

                CClsCallControl.GetCallControlInstance().IncomingCallNotificationEvent -= new EventHandler<Components.CCustomItems.EventArgs<string>>(CMain_IncomingCallNotificationEvent);
                CClsCallControl.GetCallControlInstance().ConnectedCallNotificationEvent -= new EventHandler<Components.CCustomItems.EventArgs<string>>(CMain_ConnectedCallNotificationEvent);

                // Deregistration comes last, after all handlers that refer to the add-in's
                // controllers have been detached.
                outlookAddin.DeregisterController();
            }
        }

        /// <summary>
        /// Writes the caller and each visible button's enabled state to the console, forwards the
        /// call state to the add-in, and closes any window Outlook opened for the call once the
        /// status is exactly "Idle", a case-sensitive comparison.
        /// </summary>
        private void CallController_CallStatusChanged(object sender, Components.CCustomItems.EventArgs<Lorvolin.CA.OutlookIntegrationDataContracts.CallControlInfo> e)
        {
            if (outlookAddin != null)
            {
                var dict = e.Value1.CallControlButton;
                Console.WriteLine(string.Format("CallerId ====>{0} ({1})", e.Value1.CallerNumber, e.Value1.CallId));
                foreach (var item in dict.Values)
                {
                    if (item.Visible)
                        Console.WriteLine("{0}: Enable {1}", item.Text, item.Enabled.ToString());
                }

                // The whole CallControlInfo is passed on unchanged, including its button
                // dictionary.
                outlookAddin.CallController.InvokeCallStatusChangedEvent(e.Value1);
                if (e.Value1.CallStatus == "Idle")
                    myCA.CloseWinFormOpenedByOutlook(e.Value1.CallId);
            }
        }

        private void SettingController_LanguageUpdated(object sender, EventArgs e)
        {
            if (outlookAddin != null)
            {
                // A language change sends the add-in both a language update and a presence status
                // list update.
                outlookAddin.SettingController.InvokeLanguageUpdatedEvent();
                outlookAddin.PresenceController.InvokePresenceStatusListUpdatedEvent();
            }
        }

        /// <summary>
        /// Passes contact table changes to the add-in along with the kind of contact list that
        /// changed.
        /// </summary>
        private void ContactController_ContactChanged(object sender, Components.CCustomItems.EventArgs<DataRowAction, DataTable> e)
        {
            if (outlookAddin != null)
            {
                // Relies on sender being a ContactType; any other sender object makes this cast
                // throw InvalidCastException.
                ContactType type = (ContactType)sender;

                outlookAddin.ContactController.InvokeContactChangedEvent(type, e.Value1, e.Value2);
            }
        }

        /// <summary>
        /// Passes the menu properties worked out for a contact back to the add-in, keyed by the
        /// string in Value1.
        /// </summary>
        private void ContactController_GetContactMenuPropertyResponse(object sender, Components.CCustomItems.EventArgs<string, Dictionary<ContextMenuPropertyType, ItemProperty>> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.ContactController.InvokeContactMenuPropertyEvent(e.Value1, e.Value2);
            }
        }

        /// <summary>
        /// This relay and the three after it each pass presence data from the application to the
        /// add-in's presence controller, doing nothing while outlookAddin is null.
        /// </summary>
        private void PresenceController_GetPresenceStatusResponse(object sender, Components.CCustomItems.EventArgs<string, Image> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokeGetPresenceStatusResponse(e.Value1, e.Value2);
            }
        }

        private void PresenceController_PresenceStatusListUpdated(object sender, EventArgs e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokePresenceStatusListUpdatedEvent();
            }
        }

        private void PresenceController_PresenceStatusChanged(object sender, Components.CCustomItems.EventArgs<List<PresenceServiceEvtArgs>> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokePresenceStatusChangedEvent(e.Value1);
            }
        }

        private void PresenceController_OwnPresenceStatusChanged(object sender, Components.CCustomItems.EventArgs<string, Image> e)
        {
            if (outlookAddin != null)
            {
                outlookAddin.PresenceController.InvokeOwnPresenceStatusUpdatedEvent(e.Value1, e.Value2);
            }
        }

        private void LoginController_Connected(object sender, EventArgs e)
        {
            try
            {
                // The add-in's presence panel starts from every extension's presence; CScreen
                // pushes the changes as they come.
                myCA.UpdateContactPresenceForOutlook();
                // Without a history table there are no numbers to look up, so only presence is
                // sent.
                if (CDB_SETTING.CA_DTBL.DTBL_HISTORY == null)
                    return;

                // Only history entries flagged SearchOutlook are sent to Outlook for name lookup.
                DataRow[] dataRows = CDB_SETTING.CA_DTBL.DTBL_HISTORY.Select("SearchOutlook = True");

                if (dataRows == null || dataRows.Length < 1)
                    return;

                // Numbers are de-duplicated in first-seen order: history rows "101", "102", "101"
                // give the list ["101", "102"].
                List<string> num = new List<string>();

                foreach (DataRow dr in dataRows)
                {
                    string number = dr["Phone_No"].ToString();
                    if (!num.Contains(number))
                        num.Add(number);
                }
                // The add-in is checked again because it may be gone by the time the history scan
                // finishes; its reply comes back through GetOutlookContactNameListResponse.
                if (num.Count > 0 && outlookAddin != null)
                    outlookAddin.ContactController.GetOutlookContactNameList(num);
            }
            catch (Exception err)
            {
                // Any failure while reading the history is logged, and the login continues without
                // Outlook names.
                CErrorLog.writeError(string.Format("[CMain-LoginController_Connected] {0}", err.Message));
            }
        }

        /// <summary>
        /// Copies a directory tree, creating folders as needed and overwriting files of the same
        /// name; files already in the destination that the source lacks are left in place. For
        /// example, src\a.txt and src\sub\b.txt become dest\a.txt and dest\sub\b.txt.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destinationFolder)
        {
            if (!Directory.Exists(destinationFolder))
            {
                Directory.CreateDirectory(destinationFolder);
            }

            // Copy files in the source folder
            string[] files = Directory.GetFiles(sourceFolder);
            // Both listings are taken before anything is copied, so each level is copied exactly
            // as it stood when it was listed.
            string[] directories = Directory.GetDirectories(sourceFolder);

            foreach (string file in files)
            {
                string fileName = Path.GetFileName(file);
                string destinationFilePath = Path.Combine(destinationFolder, fileName);
                // The true argument overwrites an existing destination file instead of throwing
                // IOException.
                File.Copy(file, destinationFilePath, true);
            }

            // Recursively copy subdirectories
            foreach (string subDirectory in directories)
            {
                string subDirectoryName = Path.GetFileName(subDirectory);
                string destinationSubDirectoryPath = Path.Combine(destinationFolder, subDirectoryName);
                // Each subfolder recurses with its own name under the destination, and the
                // recursive call creates that folder first.
                CopyFolder(subDirectory, destinationSubDirectoryPath);
            }
        }
        #endregion

        /// <summary>
        /// Makes the form 35 pixels taller and moves each direct child control down by the same
        /// amount, which opens an empty 35-pixel band along the top.
        /// </summary>
        private void CMain_Load(object sender, EventArgs e)
        {
            this.Height += 35;
            // Only top-level controls are moved; controls nested inside them move with their
            // parents.
            foreach (Control c in this.Controls)
            {
                c.Top += 35;
            }
        }
    }
}
