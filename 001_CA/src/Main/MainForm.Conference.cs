/*
 * Keeps the shared conference and broadcast state in CDataBuffer.m_ConferenceData in step with
 * call-status events from the client engine, and records garbage-collector notices in a locked
 * list. ServiceInitiated adds the new call ID to ConferenceCallData. Originated, Delivered and
 * Established add members to or update members of the current conference group and then refresh
 * the room UI. Failed and ConnectionCleared mark members as ended, and may clear the connection on
 * the switch, before removing the call ID. Each handler logs and swallows its own exceptions, and
 * CloseAllConferenceUI closes the conference windows and resets this state.
 */
using System;

using CA.DataStructure;

using ClientEngine.Controller;
using ClientEngine.DataStructure;


#pragma warning disable IDE1006 // Naming Styles
namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        #region --- Private Event ---
        /// <summary>
        /// Records each collector type that is reported. The lock serialises this Add with any
        /// other code that locks the same list, since the event may arrive on a thread other than
        /// the reader's.
        /// </summary>
        private void OnGarbageCollector(object sender, GarbageCollectorEventArgs e)
        {
            lock (m_CollectorInfo)
            {
                m_CollectorInfo.Add(e.CollectorType);
            }
        }

        /// <summary>
        /// Handles a service-initiated event by tracking the new call ID as a conference call.
        /// Later handlers remove it via RemoveCallID, and Failed and ConnectionCleared use that
        /// method's result to tell a tracked call from others.
        /// </summary>
        private void Conference_ServiceInitiatedEvent(CDataStrucCallStatusEvent.ServiceInitiatedEvent result)
        {
            // Events with neither group number set are not conference or broadcast calls, so they
            // are ignored.
            if (result.confGroupNo == 0 &&
                result.broadcastGroupNo == 0)
                return;

            // Groups are numbered 1 to 8, so an event is rejected when either number is above 8.
            // For example confGroupNo 2 with broadcastGroupNo 9 is dropped, even though the
            // conference number alone would be valid.
            if (result.confGroupNo > 8 ||
                result.broadcastGroupNo > 8)
            {
                return;
            }
            

            try
            {
                LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ServiceInitiatedEvent] - Start");
                CDataBuffer.m_ConferenceData.ConferenceCallData.AddCallID(result.initiatedConnectCallID.Trim());
                LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ServiceInitiatedEvent] - End");
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_ServiceInitiatedEvent] - " + ex.Message);
            }
        }

        /// <summary>
        /// Handles an outgoing call that the initiator placed into its own group. It marks the
        /// conference as started, adds or updates the called party as a member in the calling
        /// state, and opens the conference room the first time.
        /// </summary>
        private void Conference_OriginatedEvent(CDataStrucCallStatusEvent.OriginatedEvent result)
        {
            if (result.confGroupNo == 0 &&
                result.broadcastGroupNo == 0)
                return;

            if (result.confGroupNo > 8 ||
                result.broadcastGroupNo > 8)
            {
                return;
            }
            

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Start");

            // A non-zero conference number takes precedence over the broadcast number. confGroupNo
            // 3 with broadcastGroupNo 0 gives group 3, and confGroupNo 0 with broadcastGroupNo 5
            // gives group 5.
            int iGroupNo = result.confGroupNo != 0 ? result.confGroupNo : result.broadcastGroupNo;

            if (iGroupNo > 8)
            {
                iGroupNo = 0;
            }

            try
            {
                // Only calls for the group that this client initiated are applied here; other
                // groups fall through without any change.
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo == iGroupNo)
                {
                    CDataBuffer.m_ConferenceData.ConferenceStatus = DataAccess.clsConferenceData.CONFSTATUS.STARTED;

                    clsConferenceUser user = new clsConferenceUser();
                    user.OfficePhone = result.calledDevice.Trim();
                    user.SetCallID(result.originConCallID.Trim());

                    string strCallerName = CallControl.CClsCallControl.GetCallerName(user.OfficePhone, "Phone", user.CallInfo.CallID);

                    string strNetworkUser = string.Empty;
                    // Besides answering the existence check, this call can return a network user
                    // through the ref argument. When it does, that value replaces OfficePhone on
                    // the update branch so that the stored member is matched under its network
                    // name.
                    if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistFromConfGroupMemberList(user.GetSelectedExt(false), ref strNetworkUser))
                    {
                        user.DisplayName = strCallerName;
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(user);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Extension: " + user.OfficePhone + " - AddMember");
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(strNetworkUser)) user.OfficePhone = strNetworkUser;
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(user, result.originConCallID.Trim());
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(clsConferenceUser.OPERATION.CALLID, user, strCallerName);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Extension: " + user.OfficePhone + " - UpdateMember");
                    }
                    // The member's line is set to calling on both the add and the update branches,
                    // keyed by the call ID set above.
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.CALLID, user, CDataStrucMain.LineStatus.LINE_CALLING);

                    // The room window is opened only if it is not already showing, so a second
                    // originated call for the same group only updates the data.
                    if (!CDataBuffer.m_ConferenceData.IsConfRoomUIOpened)
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Open conference room - Start");
                        OpenConferenceRoom(iGroupNo);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - Open conference room - End");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_OriginatedEvent] - " + ex.Message);
            }
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_OriginatedEvent] - End");
        }

        /// <summary>
        /// Handles a call that is ringing at a party. It resolves the member by call ID, then by
        /// extension, otherwise adds a new incoming member within the group's size limit. Events
        /// for any other group are queued as a request. The call ID is removed from tracking
        /// afterwards whatever the outcome.
        /// </summary>
        private void Conference_DeliveredEvent(CDataStrucCallStatusEvent.DeliveredEvent result)
        {
            if (result.confGroupNo == 0 &&
                result.broadcastGroupNo == 0)
                return;

            if (result.confGroupNo > 8 ||
                result.broadcastGroupNo > 8)
            {
                return;
            }
            

            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Start");

            // This flag is set before the group match, so it also becomes true for delivered
            // events that end up on the broadcast request path.
            CDataBuffer.m_ConferenceData.IsConfCallSucceed = true;

            int iGroupNo = result.confGroupNo != 0 ? result.confGroupNo : result.broadcastGroupNo;

            try
            {
                if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == iGroupNo)
                {
                    clsConferenceUser user = new clsConferenceUser();
                    user.SetCallID(result.connectionCallID.Trim());
                    user.ExtensionStatus = CDataStrucMain.LineStatus.LINE_CALLING;

                    // When the alerting device is this client's own extension the call is
                    // incoming, so the other party is the calling device; otherwise the other
                    // party is the called device.
                    if (result.alertingDevice.Trim().Equals(CDataBuffer.strExt.Trim()))
                    {
                        user.OfficePhone = result.callingDevice.Trim();
                    }
                    else
                    {
                        user.OfficePhone = result.calledDevice.Trim();
                    }

                    string strCallerName = CallControl.CClsCallControl.GetCallerName(user.OfficePhone, "Phone", user.CallInfo.CallID);
                    // A member already known under this call ID only gets its display name
                    // refreshed. A new call ID with an unknown extension adds a member. A known
                    // extension under a new call ID updates that stored member below.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistByCallID(user.CallInfo.CallID))
                    {
                        user.DisplayName = strCallerName;
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(clsConferenceUser.OPERATION.CALLID, user, strCallerName);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Extension: " + user.OfficePhone + " - UpdateMember");
                    }
                    else if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(user.GetSelectedExt(false)))
                    {
                        string strServerFeatureNo = string.Empty;
                        int iConfMemberLimits = 0;

                        if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                        {
                            // The first other server whose enabled feature number prefixes the
                            // office phone marks the user as reached through a network server and
                            // stores that prefix as the PBX access code. With no match the user
                            // keeps its default server type.
                            foreach (CDataStrucServerInfor.OtherCAServersInfo info in CDataBuffer.g_lstOtherCAServersInfoList)
                            {
                                if (info.bCAServerFeatureNo && !string.IsNullOrEmpty(info.CAServerFeatureNo) && user.OfficePhone.StartsWith(info.CAServerFeatureNo))
                                {
                                    user.ServerType = CDataStrucServerInfor.serverType.networkServer;
                                    user.PBXAccessCode = info.CAServerFeatureNo.Trim();
                                    break;
                                }
                            }
                        }

                        user.CallFlowType = clsConferenceUser.CALLFLOWTYPE.INCOMING;
                        user.DisplayName = strCallerName;

                        // Conference mode allows 31 members and any other mode allows 7. When a
                        // conference already has 31 members, the new party is passed to
                        // KickInactiveConferenceRoomMember instead of being added.
                        iConfMemberLimits = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.CONFERENCE ?
                            31 : 7;

                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount >= iConfMemberLimits)
                        {
                            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - KickInactiveConferenceRoomMember");
                            KickInactiveConferenceRoomMember(user);
                        }
                        else
                        {
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(user);
                        }
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Extension: " + user.OfficePhone + " - AddMember");
                    }
                    else
                    {
                        // The RequestType test that follows reads from user after this lookup by
                        // extension, so the lookup has to come first.
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(user);
                        // A pending join request is settled by this delivery. The request is
                        // marked normal and OK, its ringing timer is removed, and the initiator's
                        // outstanding join request for this phone is cancelled.
                        if (user.RequestType == clsConferenceUser.REQUESTTYPE.JOIN)
                        {
                            user.RequestType = clsConferenceUser.REQUESTTYPE.NORMAL;
                            user.RequestOperation = clsConferenceUser.REQUEST_OPER.OK;
                            RemoveConferenceRoomRingingTimer(user);
                            CancelJoinRequestByInitiator(user.OfficePhone);
                        }
                        user.SetCallID(result.connectionCallID);
                        user.DisplayName = strCallerName;
                        // The stored member is updated with the operation keyed on priority number
                        // rather than call ID, because the call ID has just been reassigned.
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMember(clsConferenceUser.OPERATION.PRIORITYNO, user);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - Extension: " + user.OfficePhone + " - UpdateMember");
                    }

                    // The room's member status is refreshed only when the call-status update
                    // reports true.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.CALLID, user, CDataStrucMain.LineStatus.LINE_CALLING))
                    {
                        UpdateConferenceRoomMemberStatus(user);
                    }
                }
                else
                {
                    // Broadcast
                    CDataBuffer.m_RequestManagerData.AddConfGroupRequest(iGroupNo);
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_DeliveredEvent] - " + ex.Message);
            }

            // This runs after the try/catch, so the call ID stops being tracked even when the
            // member handling above threw.
            CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.connectionCallID.Trim());
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_DeliveredEvent] - End");
        }

        /// <summary>
        /// Handles a call that has been answered. It collects the party's DDI name, outside line
        /// and call-for values from the active-call table, decides whether to add or update the
        /// member, and sets the member busy with its flow status. It also refreshes the room, runs
        /// its timer event and focuses the member.
        /// </summary>
        private void Conference_EstablishedEvent(CDataStrucCallStatusEvent.EstablishedEvent result)
        {
            if (result.confGroupNo == 0 &&
                result.broadcastGroupNo == 0)
                return;

            if (result.confGroupNo > 8 ||
                result.broadcastGroupNo > 8)
            {
                return;
            }
                
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Start");

            int iGroupNo = result.confGroupNo != 0 ? result.confGroupNo : result.broadcastGroupNo;

            if (iGroupNo > 8)
            {
                iGroupNo = 0;
            }

            try
            {
                if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupNo == iGroupNo)
                {
                    bool bIsInitiator = false;
                    bool bIsInitiated = false;
                    clsConferenceUser user = new clsConferenceUser();
                    user.SetCallID(result.establishConnectCallID.Trim());
                    // With no call ID the member cannot be keyed, so the handler returns. Because
                    // this return is inside the try, the RemoveCallID and End log after the catch
                    // do not run for this event.
                    if (string.IsNullOrEmpty(user.CallInfo.CallID))
                    {
                        return;
                    }
                    user.ExtensionStatus = CDataStrucMain.LineStatus.Busy;

                    // Answering on this client's own extension means the other party called in, so
                    // bIsInitiated is set and the member's flow type is later forced to incoming.
                    if (result.answeringDevice.Trim().Equals(CDataBuffer.strExt.Trim()))
                    {
                        user.OfficePhone = result.callingDevice.Trim();
                        bIsInitiated = true;
                    }
                    else
                    {
                        user.OfficePhone = result.calledDevice.Trim();
                    }

                    // Network device names are copied only when non-empty, so blank values never
                    // overwrite what CallInfo already holds.
                    if (!string.IsNullOrEmpty(result.networkCallingDevice.Trim()))
                    {
                        user.CallInfo.NetworkCallingDevice = result.networkCallingDevice.Trim();
                    }
                    if (!string.IsNullOrEmpty(result.networkCalledDevice.Trim()))
                    {
                        user.CallInfo.NetworkCalledDevice = result.networkCalledDevice.Trim();
                    }

                    // DataRowCollection.Find looks the row up by the table's primary key, here the
                    // established call ID. With no row the DDI, outside-line and call-for values
                    // stay unset.
                    System.Data.DataRow dr = CallControl.CClsCallControl.dtblActiveCall.Rows.Find(result.establishConnectCallID.Trim());
                    if (dr != null)
                    {
                        // Each column read has its own try/catch, so one missing or failing value
                        // does not stop the others from being filled.
                        try
                        {
                            user.DirectIn = dr["dcDDIName"].ToString();
                        }
                        catch (Exception ex)
                        {
                            LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + ex.Message);
                        }

                        if (result.associatedCalledDevice != 0)
                        {
                            try
                            {
                                user.OutsideLine = CallControl.CClsCallControl.GetCOLineInfo(result.associatedCalledDevice.ToString(), true);
                            }
                            catch (Exception ex)
                            {
                                LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + ex.Message);
                            }
                        }
                        // When both associated devices are non-zero, the calling-device line info
                        // is looked up second and overwrites the called-device result.
                        if (result.associatedCallingDevice != 0)
                        {
                            try
                            {
                                user.OutsideLine = CallControl.CClsCallControl.GetCOLineInfo(result.associatedCallingDevice.ToString(), true);
                            }
                            catch (Exception ex)
                            {
                                LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + ex.Message);
                            }
                        }

                        try
                        {
                            user.CallFor = dr["dcCallfor"].ToString();
                        }
                        catch (Exception ex)
                        {
                            LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + ex.Message);
                        }
                    }

                    // These flags choose the path. A non-empty extension that is not yet a member
                    // is added. A known extension that arrives on a new outside line is also
                    // added. Any call carrying an outside line is added. For example, extension
                    // 201 already in the group with no outside line goes to the update path.
                    bool bIsAddMember = false;
                    bool bIsUpdateMember = false;
                    if (!string.IsNullOrEmpty(user.GetSelectedExt(false)) && !CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(user.GetSelectedExt(false)))
                    {
                        bIsAddMember = true;
                    }
                    else if (!string.IsNullOrEmpty(user.GetSelectedExt(false)) && CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(user.GetSelectedExt(false)) &&
                             !string.IsNullOrEmpty(user.GetOutsideLine()) && !CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistByOutsideLine(user.GetOutsideLine()))
                    {
                        bIsAddMember = true;
                    }
                    else if (!string.IsNullOrEmpty(user.GetOutsideLine()))
                    {
                        bIsAddMember = true;
                    }

                    // A member already stored under this call ID takes priority over the add
                    // decision. Only its flow type, when this client answered, and its network
                    // info are refreshed.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExistByCallID(user.CallInfo.CallID))
                    {
                        if (bIsInitiated)
                        {
                            user.CallFlowType = clsConferenceUser.CALLFLOWTYPE.INCOMING;
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallFlowType(clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), user.CallFlowType);
                        }

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberNetworkInfo(clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), user);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Extension: " + user.OfficePhone + " - UpdateMember 1");
                    }
                    else if (bIsAddMember)
                    {
                        string strServerFeatureNo = string.Empty;
                        int iConfMemberLimits = 0;

                        if (CDataBuffer.g_lstOtherCAServersInfoList != null)
                        {
                            // The first enabled feature number that prefixes the office phone
                            // marks a network member and records the access code. The feature
                            // number is the rest of the phone after the prefix, so a matched
                            // prefix "8" on phone "8201" leaves "201".
                            foreach (CDataStrucServerInfor.OtherCAServersInfo info in CDataBuffer.g_lstOtherCAServersInfoList)
                            {
                                if (info.bCAServerFeatureNo && !string.IsNullOrEmpty(info.CAServerFeatureNo) && user.OfficePhone.StartsWith(info.CAServerFeatureNo))
                                {
                                    user.ServerType = CDataStrucServerInfor.serverType.networkServer;
                                    user.PBXAccessCode = info.CAServerFeatureNo.Trim();
                                    strServerFeatureNo = user.OfficePhone.Substring(info.CAServerFeatureNo.Trim().Length);
                                    break;
                                }
                            }
                        }

                        // For a member on this client's own server, the whole office phone is used
                        // as the feature number.
                        if (user.ServerType == CDataStrucServerInfor.serverType.ownServer)
                        {
                            strServerFeatureNo = user.OfficePhone;
                        }

                        // bIsInitiator marks that this event added or updated a member, which
                        // later triggers a fresh caller-name lookup once the member turns busy.
                        bIsInitiator = true;
                        user.CallFlowType = clsConferenceUser.CALLFLOWTYPE.INCOMING;

                        iConfMemberLimits = CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.CONFERENCE ?
                            31 : 7;

                        // The same 31-member conference limit and 7-member limit for other modes
                        // as in the delivered handler; a full group sends the new party to
                        // KickInactiveConferenceRoomMember.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount >= iConfMemberLimits)
                        {
                            KickInactiveConferenceRoomMember(user);
                        }
                        else
                        {
                            // When AddMemberToCurrentConfGroup returns false, the existing member
                            // is updated with this call ID instead.
                            if (!CDataBuffer.m_ConferenceData.ConferenceRoomData.AddMemberToCurrentConfGroup(user))
                            {
                                bIsUpdateMember = true;
                            }
                        }
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Extension: " + user.OfficePhone + " - AddMember");
                    }
                    else
                    {
                        bIsUpdateMember = true;
                    }

                    // The update path moves the stored member onto the established call ID first,
                    // so the later updates keyed by CALLID find it.
                    if (bIsUpdateMember)
                    {
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallID(user, result.establishConnectCallID.Trim());
                        bIsInitiator = true;

                        if (bIsInitiated)
                        {
                            user.CallFlowType = clsConferenceUser.CALLFLOWTYPE.INCOMING;
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallFlowType(clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), user.CallFlowType);
                        }

                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberNetworkInfo(clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), user);
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - Extension: " + user.OfficePhone + " - UpdateMember 2");
                    }

                    // Conference mode records the member's flow as RECEPTION and every other mode
                    // as NONRECEPTION.
                    CDataStrucMain.ConfFlowStatus iConfrenceState = CDataStrucMain.ConfFlowStatus.NONRECEPTION;
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMode == CDataStrucMain.GroupCallMode.CONFERENCE)
                    {
                        iConfrenceState = CDataStrucMain.ConfFlowStatus.RECEPTION;
                    }
                    else
                    {
                        iConfrenceState = CDataStrucMain.ConfFlowStatus.NONRECEPTION;
                    }

                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberFlowStatus(clsConferenceUser.OPERATION.CALLID, result.establishConnectCallID.Trim(), iConfrenceState);

                    // Side effects run only when the busy status was applied. The member's ringing
                    // timer is removed and its room status refreshed, and only on the add or
                    // update paths is the display name fetched again and stored.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.CALLID, user, CDataStrucMain.LineStatus.Busy))
                    {
                        RemoveConferenceRoomRingingTimer(user);
                        UpdateConferenceRoomMemberStatus(user);

                        if (bIsInitiator)
                        {
                            user.DisplayName = CallControl.CClsCallControl.GetCallerName(user.OfficePhone, "Phone", user.CallInfo.CallID);
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(clsConferenceUser.OPERATION.CALLID, user, user.DisplayName);
                        }
                    }
                    // After every matched established event the room is told to run its timer
                    // handling with no payload, and the member's row gets the focus.
                    CDataBuffer.m_ConferenceData.TriggerOnConfRoomEvents(CA.DataStructure.ConfRoomStruct2.EVENTTYPE.EXECUTETIMER, null);
                    FocusOnConferenceRoom(user.OfficePhone);
                }
                else
                {
                    // Broadcast
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_EstablishedEvent] - " + ex.Message);
            }

            CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.establishConnectCallID.Trim());
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_EstablishedEvent] - End");
        }

        /// <summary>
        /// Handles a failed call. In a conference this client initiated, it ends the member's line,
        /// clears the switch connection on busy, no-answer or unreachable, and notifies the room.
        /// Otherwise it acts only on calls that were still tracked.
        /// </summary>
        private void Conference_FailedEvent(CDataStrucCallStatusEvent.FailedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - Start");
            
            try
            {
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo > 0)
                {
                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - InitiatorGroupNo > 0");
                    string strOfficePhone = string.Empty;
                    clsConferenceUser user = new clsConferenceUser();
                    // The other party is the calling device when the called device is this
                    // client's own extension, otherwise the called device; the chosen value is
                    // also kept in strOfficePhone for the name lookup.
                    strOfficePhone = user.OfficePhone = result.calledDevice.Trim().Equals(CDataBuffer.strExt) ? result.callingDeive : result.calledDevice;
                    user.CallInfo.EventCause = result.eventCause;

                    user.SetCallID(result.failedConnectCallID.Trim());
                    if (string.IsNullOrEmpty(user.DisplayName))
                    {
                        user.DisplayName = CallControl.CClsCallControl.GetCallerName(strOfficePhone, "Phone", user.CallInfo.CallID);
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(clsConferenceUser.OPERATION.CALLID, user, user.DisplayName);
                    }
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.CALLID, user, CDataStrucMain.LineStatus.LINE_CALLEND);

                    // For busy, no-answer and unreachable, the failed connection is cleared from
                    // this client's extension. A request ID is kept only when the request was
                    // issued, so that the reply can later be matched to it.
                    switch (result.eventCause)
                    {
                        case CDataStrucCallStatusEvent.EventCause.ECBUSY:
                        case CDataStrucCallStatusEvent.EventCause.NoAnswer:
                        case CDataStrucCallStatusEvent.EventCause.ECUNREACHABLE:
                            if (!string.IsNullOrEmpty(result.failedConnectCallID.Trim()))
                            {
                                int reqID = 0;
                                if (ClientEngine.Controller.CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), out reqID))
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(reqID);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - Extension: " + user.OfficePhone + " - UpdateMember");

                    // The room is notified after the member's status and any clear request are in
                    // place, and the call ID is removed only after that.
                    OnConferenceRoomFailedEvent(user);

                    CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.failedConnectCallID.Trim());
                }
                else if (CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.failedConnectCallID.Trim()))
                {
                    switch (result.eventCause)
                    {
                        // For party-not-available, invalid-state and in-monitoring causes nothing
                        // more is done beyond dropping the tracked ID.
                        case CDataStrucCallStatusEvent.EventCause.ECPARTYNOTAVAILABLE:
                        case CDataStrucCallStatusEvent.EventCause.ECINVLSTATE:
                            break;
                        case CDataStrucCallStatusEvent.EventCause.ECINMONITORING:
                            break;
                        default:
                            if (!string.IsNullOrEmpty(result.failedConnectCallID.Trim()))
                            {
                                // Unless IsShowConfFailed is set, the failed connection is cleared
                                // from this client's extension and the request ID is recorded.
                                if (!CDataBuffer.m_ConferenceData.IsShowConfFailed)
                                {
                                    int reqID = 0;
                                    if (ClientEngine.Controller.CClientEngineClientIF.ClearConnection(CDataBuffer.strExt.Trim(), 0, result.failedConnectCallID.Trim(), out reqID))
                                    {
                                        CDataBuffer.m_ConferenceData.ConferenceCallData.AddClearConnectionReqID(reqID);
                                    }
                                }

                                // A no-answer failure with an empty called device records its call
                                // ID as HangupCallIDWithNoMemberAnswer.
                                if (string.IsNullOrEmpty(result.calledDevice.Trim()) && result.eventCause == CDataStrucCallStatusEvent.EventCause.NoAnswer)
                                {
                                    CDataBuffer.m_ConferenceData.ConferenceCallData.HangupCallIDWithNoMemberAnswer = result.failedConnectCallID;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_FailedEvent] - " + ex.Message);
            }
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_FailedEvent] - End");
        }

        /// <summary>
        /// Handles a dropped connection. It resets an initiator-made conference call with a delayed
        /// management refresh, and in an initiated conference it marks the dropped member's line as
        /// ended and refreshes the room.
        /// </summary>
        private void Conference_ConnectionClearedEvent(CDataStrucCallStatusEvent.ConnectionClearedEvent result)
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - Start");

            try
            {
                if (CDataBuffer.m_ConferenceData.IsInitiatorMakeConfCall)
                {
                    // The flag is reset before the refresh is requested, so that the conference
                    // management view reloads state that no longer shows the call in progress.
                    CDataBuffer.m_ConferenceData.ResetInitiatorMakeConfCall();
                    UpdateConferenceManagementOperation(ConfManagementStruct3.EVENTTYPE.DELAYREFRESH, null);
                }
                
                if (CDataBuffer.m_ConferenceData.InitiatorGroupNo > 0)
                {
                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - InitiatorGroupNo > 0");
                    // A shutdown sequence that is STARTING moves to DONE at the first cleared
                    // connection while a group is initiated.
                    if (CDataBuffer.m_ConferenceData.ShutdownState == DataAccess.clsConferenceData.SHUTDOWNSEQ.STARTING) CDataBuffer.m_ConferenceData.ShutdownState = DataAccess.clsConferenceData.SHUTDOWNSEQ.DONE;

                    clsConferenceUser user = new clsConferenceUser();
                    user.SetCallID(result.dropCallID.Trim());
                    // The lookup is by the dropped call ID. When it fails, the log records the
                    // missing call ID with the member count, and the call-end update below still
                    // runs with only the call ID set.
                    if (CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByCallID(user))
                    {
                        if (string.IsNullOrEmpty(user.DisplayName))
                        {
                            user.DisplayName = CallControl.CClsCallControl.GetCallerName(user.OfficePhone, "Phone", user.CallInfo.CallID);
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberDisplayName(clsConferenceUser.OPERATION.CALLID, user, user.DisplayName);
                        }
                    }
                    else
                    {
                        LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - Extension Not Found - " + user.CallInfo.CallID + ", Total Member - " + CDataBuffer.m_ConferenceData.ConferenceRoomData.CurrentConfGroupMemberCount.ToString());
                    }
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.CALLID, user, CDataStrucMain.LineStatus.LINE_CALLEND);

                    // The room's member status is refreshed only when the dropped call ID was not
                    // in the tracked list.
                    if (!CDataBuffer.m_ConferenceData.ConferenceCallData.RemoveCallID(result.dropCallID.Trim()))
                    {
                        UpdateConferenceRoomMemberStatus(user);
                    }

                    // The unmute limit is checked again after each drop, since ending a member's
                    // line can change how many members count toward it.
                    CheckIsReachMaximumUnmute();

                    LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - Extension: " + user.OfficePhone + " - UpdateMember");
                }
                else
                {
                    //broadcast
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CMain][Conference_ConnectionClearedEvent] - " + ex.Message);
            }
            LoggerIF.CDebugLog.writeInfo("[CMain][Conference_ConnectionClearedEvent] - End");
        }

        /// <summary>
        /// Tears down all conference windows and then resets the related state, including
        /// per-conference request flags, the conference counter, join/invite and IP lists, monitor
        /// data, and the LAN-disconnect handling of the call, conference and request-manager
        /// stores.
        /// </summary>
        private void CloseAllConferenceUI()
        {
            LoggerIF.CDebugLog.writeInfo("[CMain][CloseAllConferenceUI]");
            // The three windows are closed before the data behind them is cleared.
            CloseConferenceManagement(true);
            CloseConferenceRoom(true);
            CloseConferenceRoomEdit(true);

            m_IsRequestCALoginStateFromConf = false;
            m_IsRequestCAIPAddressFromConf = false;
            m_ConfCount = 0;

            m_JoinInviteInfo.Clear();
            m_ConfIPList.Clear();

            CDataBuffer.m_ConferenceData.ConferenceMonitorData.ClearMonitor();
            CDataBuffer.m_ConferenceData.ConferenceCallData.LANDisconnected();
            CDataBuffer.m_ConferenceData.LANDisconnected();
            CDataBuffer.m_RequestManagerData.LANDisconnected();
        }
        #endregion
    }
}
