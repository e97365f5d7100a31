/*
 * Runs the handshake for asking another extension to join a conference room, handles the join
 * messages that come back, and tears down connections to other CA servers. A join runs in four
 * asynchronous steps: JoinConferenceRoom_LoginStateRequest records a pending JoinInviteInfo and
 * asks for the target's login state. The login-state result asks for the target's IP address. The
 * IP result moves the pending entry into the conference IP list and asks myCA for a conference
 * port. The port result builds a JoinRequest token and sends it through m_ConfAckController. The
 * two lock-guarded lists, keyed by trimmed extension, carry each request from one step to the
 * next. Tokens that arrive are routed by OnMessageReceived to initiator-side or member-side
 * handlers.
 */
#define MULTIDEVICE
#undef EVALUATION
#define DAP
#undef TEAMS_PARTICIPANT
#undef PART_TIMER
#define DIAS
#define ENABLE_CA80_PROTOCOL
#define FEAT_FNU
#undef AUTOLOGIN
#define ONPREMISES
#define COMPACT_WEBCLIENT
#undef TEST_SMB
#undef NEW_CODEC_MANAGEMENT
#define IPV6
#define TEAMS
#undef NEW329
#define MULTISTANZA

using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using LdapCommunicationsHelper;
using ClientEngine.DataStructure;
using ClientEngine.Controller;
using Components.CDialog;
using CA.NetworkDataStorage;
using CA.Conference;
using CA.DataStructure;
using LoggerIF;
using System.Reflection;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TextBox;

using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Security.Cryptography;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace CA.Main
{
    public partial class CMain : Components.CForm.CABaseForm
    {
        /// <summary>
        /// Finds the first pending entry whose trimmed Extension equals the trimmed sExtension,
        /// copies it into the caller's info and removes it from m_JoinInviteInfo. It returns true
        /// only on a match. The caller must pass a non-null info, because the entry is delivered
        /// through Copy and not through the return value. Example: with entries " 101" and "102",
        /// the argument "101 " matches index 0, so that entry is copied out and the list keeps only
        /// "102".
        /// </summary>
        bool RemoveJoinInviteInfo(string sExtension, DataStructure.JoinInviteInfo info)
        {
            bool funcRet = false;
            int i = 0;
            lock (m_lockJoinInviteInfo)
            {
                if (info == null) return false;
                if (sExtension == null || string.IsNullOrEmpty(sExtension.Trim())) return false;
                // The comparison is an ordinal, case-sensitive string.Equals on trimmed values, so
                // padding on either side does not stop a match. Only the first match is taken.
                i = m_JoinInviteInfo.FindIndex(e => { return e.Extension.Trim().Equals(sExtension.Trim()) ? true : false; });
                if (i != -1)
                {
                    // The copy is taken before RemoveAt, while index i still points at the matched
                    // entry.
                    info.Copy(m_JoinInviteInfo[i]);
                    m_JoinInviteInfo.RemoveAt(i);
                    funcRet = true;
                }
            }
            return funcRet;
        }

        /// <summary>
        /// Once this has run, every later RemoveJoinInviteInfo call returns false, so any
        /// login-state or IP result still in flight is dropped at that step.
        /// </summary>
        void ClearJoinInviteInfo()
        {
            lock (m_lockJoinInviteInfo)
            {
                m_JoinInviteInfo.Clear();
            }
        }

        /// <summary>
        /// Stores a ConfIPInfo that bundles the target extension, its join details and the IP
        /// lookup result, so the port reply can find them again. It returns false when any input is
        /// null or empty, or when an entry with the same trimmed extension already exists. A second
        /// join for an extension that is already waiting for its port is therefore refused.
        /// </summary>
        bool AddConferenceIPInfo(string extensionNo, DataStructure.JoinInviteInfo info, CDataStrucPBXControl.GetCAIPAddress result)
        {
            lock (m_lockConfIPList)
            {
                if (info == null) return false;
                if (result == null) return false;
                if (string.IsNullOrEmpty(extensionNo)) return false;

                var iRet = m_ConfIPList.FindIndex(e => { return e.extensionNo.Trim().Equals(extensionNo.Trim()) ? true : false; });
                if (iRet != -1) return false;

                ConfIPInfo temp = new ConfIPInfo(extensionNo, info, result);
                m_ConfIPList.Add(temp);
                return true;
            }
        }

        /// <summary>
        /// Moves the matching ConfIPInfo out through the ref parameter and deletes it from
        /// m_ConfIPList. When there is no match, info keeps whatever the caller passed in and false
        /// is returned.
        /// </summary>
        bool RemoveConferenceIPInfo(string sExtension, ref ConfIPInfo info)
        {
            bool funcRet = false;
            int iRet = -1;

            lock (m_lockConfIPList)
            {
                if (sExtension == null || string.IsNullOrEmpty(sExtension.Trim())) return false;
                iRet = m_ConfIPList.FindIndex(e => { return e.extensionNo.Trim().Equals(sExtension.Trim()) ? true : false; });
                if (iRet != -1)
                {
                    info = m_ConfIPList[iRet];
                    m_ConfIPList.RemoveAt(iRet);
                    funcRet = true;
                }
            }
            return funcRet;
        }

        void ClearConferenceIPInfo()
        {
            lock (m_lockConfIPList)
            {
                m_ConfIPList.Clear();
            }
        }

        /// <summary>
        /// Handles the reply to the login-state query sent by JoinConferenceRoom_LoginStateRequest.
        /// The target counts as logged in only when the first element of listCALoginState exists
        /// and its kmeCaType is not logout; later elements are never examined. The IP address is
        /// requested only when the target is logged in and conference management is still open.
        /// When the window has closed, the request stops after the
        /// UpdateJoinInviteInfoForLoginState call.
        /// </summary>
        private void JoinConferenceRoom_LoginStateResult(CDataStrucPBXControl.GetCALoginState result)
        {
            CDebugLog.writeInfo("[CMain][JoinConferenceRoom_LoginStateResult]");
            // The flag is cleared on arrival whatever the outcome, so each login-state request is
            // consumed by one result.
            m_IsRequestCALoginStateFromConf = false;

            DataStructure.JoinInviteInfo info = new DataStructure.JoinInviteInfo();

            if (result.listCALoginState != null &&
                result.listCALoginState.Count >= 1 &&
                result.listCALoginState[0].kmeCaType != CDataStrucMain.ExtensionStatus.logout)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    UpdateJoinInviteInfoForLoginState(true, info);
                    // The flag is set just before the IP lookup is sent.
                    // JoinConferenceRoom_GetCAIPAddressResult clears it again.
                    m_IsRequestCAIPAddressFromConf = true;
                    CClientEngineClientIF.GetCAIPAddress(result.listCALoginState[0].kmeExtNumber, result.ascId);
                }
                else
                {
                    UpdateJoinInviteInfoForLoginState(false, info);
                }
            }
            else
            {
                // A null list, an empty list and a logout state all take this failure path.
                // info.GroupNo is read afterwards from the info object as
                // UpdateJoinInviteInfoForLoginState left it.
                UpdateJoinInviteInfoForLoginState(false, info);

                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    ResetConfManagementJoinButtonState(info.GroupNo);
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY,
                        CMessageBox.buttontype.OKOnly,
                        CConstant.GetInstance.CA_APPNAME,
                        CMessageBox.iconType.Error);
                }
            }
        }

        /// <summary>
        /// Starts a join request for one conference user. For a network server the PBX access code
        /// is stripped from the front of the selected extension. For example, access code "8" and
        /// extension "8101" give "101". On the user's own server, choosing the user's own extension
        /// is rejected with a warning. Otherwise a pending entry is recorded and the login-state
        /// query is sent.
        /// </summary>
        private void JoinConferenceRoom_LoginStateRequest(int GroupNo, clsConferenceUser User, int ServerType)
        {
            CDebugLog.writeInfo("[CMain][JoinConferenceRoom_LoginStateRequest]");
            // The flag is cleared first and set again only once a query has actually gone out, so
            // the own-extension warning path leaves it false.
            m_IsRequestCALoginStateFromConf = false;

            string extension = User.GetSelectedExt(false);

            if (ServerType == CDataStrucServerInfor.serverType.networkServer)
            {
                // An access code that trims to empty makes StartsWith return true and Substring(0)
                // return the extension unchanged, so no characters are removed.
                if (extension.StartsWith(User.PBXAccessCode.Trim()))
                {
                    extension = extension.Substring(User.PBXAccessCode.Trim().Length);
                }
            }

            // The check compares the unstripped extension, but stripping happens only for network
            // servers, so on the own server the two values are the same.
            if (ServerType == CDataStrucServerInfor.serverType.ownServer && User.GetSelectedExt(false).Equals(CDataBuffer.strExt.Trim()))
            {
                ResetConfManagementJoinButtonState(GroupNo);
                CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_OWNEXTISNOTALLOW,
                    CMessageBox.buttontype.OKOnly,
                    CConstant.GetInstance.CA_APPNAME,
                    CMessageBox.iconType.Warning);
            }
            else
            {
                // The pending entry is added before the query is sent, so that the result handler
                // can find it by extension.
                AddJoinInviteInfo(GroupNo, ServerType, extension, User.PBXAccessCode);
                m_IsRequestCALoginStateFromConf = true;
                CClientEngineClientIF.GetCALoginStateForBasicModeChat(extension.Trim(), ServerType);
            }
        }

        /// <summary>
        /// Handles the IP lookup for the join target. A null ipAddress is treated as failure, and
        /// the pending entry is removed with RemoveTopJoinInviteInfo instead of by matching
        /// targetCallNo. In every other case the entry for targetCallNo must still be pending, or
        /// the result is ignored; this happens, for example, after a member cancel has cleared the
        /// list.
        /// </summary>
        private void JoinConferenceRoom_GetCAIPAddressResult(CDataStrucPBXControl.GetCAIPAddress result)
        {
            CDebugLog.writeInfo("[CMain][JoinConferenceRoom_GetCAIPAddressResult]");

            m_IsRequestCAIPAddressFromConf = false;

            DataStructure.JoinInviteInfo info = new DataStructure.JoinInviteInfo();

            if (result.ipAddress == null)
            {
                RemoveTopJoinInviteInfo(info);
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    ResetConfManagementJoinButtonState(info.GroupNo);
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY,
                        CMessageBox.buttontype.OKOnly,
                        CConstant.GetInstance.CA_APPNAME,
                        CMessageBox.iconType.Error);
                }
                return;
            }
            else if (RemoveJoinInviteInfo(result.targetCallNo.Trim(), info) == false) return;

            // By this point the pending entry has already been removed. A reqResult other than
            // RequestComplete or RequestFail therefore ends the request silently, with no message
            // and no button reset.
            if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestComplete)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    // When AddConferenceIPInfo returns false, because of a duplicate extension or
                    // a null input, no port request is made and the join stops here.
                    if (AddConferenceIPInfo(result.targetCallNo, info, result) == true)
                    {
                        JoinConferenceRoom_GetCAConferencePortRequest(result);
                    }
                }
            }
            else if (result.reqResult == CDataStrucMain.RequestCommonResult.RequestFail)
            {
                if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                {
                    ResetConfManagementJoinButtonState(info.GroupNo);
                    CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY,
                        CMessageBox.buttontype.OKOnly,
                        CConstant.GetInstance.CA_APPNAME,
                        CMessageBox.iconType.Error);
                }
            }
        }

        private void JoinConferenceRoom_GetCAConferencePortRequest(CDataStrucPBXControl.GetCAIPAddress result)
        {
            myCA.CheckConferencePortRequest(result);
        }

        /// <summary>
        /// Handles the conference port reply that myCA sends for a target extension (Value1 is the
        /// extension, Value2 is the port). The reply is used only if the matching ConfIPInfo is
        /// still stored. A port of 0 counts as failure. Otherwise a JoinRequest token is addressed
        /// to the target's IP and port. It carries this PC's ack address and port so the peer can
        /// reply, together with a copy of the original join details. A failure to encode the token
        /// is reported like any other failure and nothing is sent.
        /// </summary>
        private void JoinConferenceRoom_GetCAConferenePortResult(object sender, Components.CCustomItems.EventArgs<string, int> e)
        {
            string extensionNo = e.Value1;
            int conferencePort = e.Value2;

            ConfIPInfo info = new ConfIPInfo();

            // When there is no stored entry, for example after ClearConferenceIPInfo, the port
            // reply is dropped without a message.
            if (RemoveConferenceIPInfo(extensionNo, ref info) == true)
            {
                CDataStrucPBXControl.GetCAIPAddress temp = info.result;
                DataStructure.JoinInviteInfo jInviteInfo = info.info;

                if (e.Value2 == 0)
                {
                    if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                    {
                        ResetConfManagementJoinButtonState(jInviteInfo.GroupNo);
                        CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY,
                            CMessageBox.buttontype.OKOnly,
                            CConstant.GetInstance.CA_APPNAME,
                            CMessageBox.iconType.Error);
                    }
                }
                else
                {
                    clsConferenceCommToken token = new clsConferenceCommToken();
                    token.ClientIP = temp.ipAddress;
                    token.ClientPort = e.Value2;
                    token.OwnExtension = CDataBuffer.strExt;
                    token.TokenExtension = temp.targetCallNo.Trim();
                    token.TokenIP = m_ConfAckController.GetCurrentPCIPAddress();
                    token.TokenPort = CDataBuffer.iConfAckPort;
                    token.RequestInfo.Copy(jInviteInfo);
                    token.MessageType = clsConferenceCommToken.CommunicationType.JoinRequest;
                    if (token.GenerateEncodeMessage() == false)
                    {
                        if (CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                        {
                            ResetConfManagementJoinButtonState(jInviteInfo.GroupNo);
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_FAILREQTOOTHERPARTY,
                                CMessageBox.buttontype.OKOnly,
                                CConstant.GetInstance.CA_APPNAME,
                                CMessageBox.iconType.Error);
                        }
                        return;
                    }

                    // After sending, the join button is reset and the management view is updated
                    // with the same token as a JOINREQ event. OnConfAckJoinReqRsp marks the group
                    // as requesting only if the token's Result is OK.
                    m_ConfAckController.SendMessage(token);

                    ResetConfManagementJoinButtonState(jInviteInfo.GroupNo);
                    OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINREQ, token);
                }
            }
        }

        /// <summary>
        /// Creates the ack controller at most once and subscribes OnMessageReceived to it. Calling
        /// it again while a controller exists does nothing, so the handler is never attached twice.
        /// </summary>
        private void StartConferenceAckService()
        {
            if (m_ConfAckController == null)
            {
                m_ConfAckController = new clsConferenceAckController();
                m_ConfAckController.OnMessageReceived += OnMessageReceived;
            }
        }

        /// <summary>
        /// Unsubscribes before disposing and then clears the field, so a later
        /// StartConferenceAckService builds a new controller with one subscription. It always
        /// returns true, whether or not a controller existed.
        /// </summary>
        private bool StopConferenceAckService()
        {
            if (m_ConfAckController != null)
            {
                m_ConfAckController.StopService();
                m_ConfAckController.OnMessageReceived -= OnMessageReceived;
                m_ConfAckController.Dispose();
                m_ConfAckController = null;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when no ack controller exists. For another server it returns early unless a
        /// network login is active.
        /// </summary>
        private void ConfPartyLoginLogoutCA(string ExtensionNo, int serverType)
        {
            if (m_ConfAckController != null)
            {
                string sLocalPCIP = CDataBuffer.strIP;

                if (serverType != CDataBuffer.OwnServerAscId)
                {
                    if (CA.DataAccess.clsNetworkOperationData.m_singleton.IsNetworkLogin)
                    {
                        sLocalPCIP = CA.DataAccess.clsNetworkOperationData.m_singleton.GetServerIPAddress(serverType);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // On the own server, pending join requests for the extension are cancelled
                    // only while the conference room or conference management window is open.
                    if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened || CDataBuffer.m_ConferenceData.IsConferenceManagementOpened)
                    {
                        m_ConfAckController.CancelRequestOnCALogout(ExtensionNo);
                    }
                }
            }
        }

        /// <summary>
        /// When the requestor is a Member, both pending lists are emptied so that any login-state,
        /// IP or port results still in flight are ignored at their lookup step. The cancel is then
        /// passed to the ack controller for every requestor type.
        /// </summary>
        private void OnCancelConfAck(object sender, DataStructure.CancelConfAckEventArgs e)
        {
            Console.WriteLine("[CMain][OnCancelConfAck] - " + e.Requestor.ToString());

            switch (e.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Member:
                    ClearJoinInviteInfo();
                    ClearConferenceIPInfo();
                    break;
            }

            m_ConfAckController.CancelRequest(e.Requestor);
        }

        private void CancelJoinRequestByInitiator(string Extension)
        {
            Console.WriteLine("[CMain][CancelJoinRequestByInitiator] - Extension: " + Extension);

            m_ConfAckController.CancelRequestByInitiator(Extension.Trim());
        }

        /// <summary>
        /// Entry point for join tokens from the ack controller. The handlers work on a new token
        /// built from the received one, and they change its MessageType and Result before sending
        /// it back. Routing uses MessageType, then Result. Any other message type or result is
        /// ignored.
        /// </summary>
        private void OnMessageReceived(object sender, Components.CCustomItems.EventArgs<clsConferenceCommToken> e)
        {
            Console.WriteLine("[CMain][OnMessageReceived] - " + e.Value1.MessageType.ToString());

            clsConferenceCommToken token = new clsConferenceCommToken(e.Value1);

            switch (token.MessageType)
            {
                case clsConferenceCommToken.CommunicationType.JoinRequest:
                    switch (token.Result)
                    {
                        case clsConferenceCommToken.ResultType.OK:
                            OnConfAckJoinRequest_OK(token);
                            break;
                        case clsConferenceCommToken.ResultType.NG:
                            OnConfAckJoinRequest_NG(token);
                            break;
                    }
                    break;
                case clsConferenceCommToken.CommunicationType.JoinResponse:
                    switch (token.Result)
                    {
                        case clsConferenceCommToken.ResultType.OK:
                            OnConfAckJoinResponse_OK(token);
                            break;
                        case clsConferenceCommToken.ResultType.NG:
                            OnConfAckJoinResponse_NG(token);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Pushes a join event to the conference management view. The group is marked as requesting
        /// to join only for a JOINREQ whose token Result is OK. Every other event/result pair,
        /// including any JOINRSP, resets that state. The view receives its own token copy inside
        /// params3.
        /// </summary>
        private void OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE EventType, clsConferenceCommToken Token)
        {
            if (EventType == ConfManagementStruct3.EVENTTYPE.JOINREQ && Token.Result == clsConferenceCommToken.ResultType.OK)
            {
                CDataBuffer.m_ConferenceData.SetRequestToJoin(Token.RequestInfo.GroupNo);
            }
            else
            {
                CDataBuffer.m_ConferenceData.ResetRequestToJoin();
            }

            ConfManagementStruct3 params3 = new ConfManagementStruct3();
            params3.GroupNo = Token.RequestInfo.GroupNo;
            params3.Token = new clsConferenceCommToken(Token);

            UpdateConferenceManagementOperation(EventType, params3);
        }

        /// <summary>
        /// Handles a join request that arrived with result OK. On the initiator side the reply is
        /// NG when the room window is closed or joining is not allowed. It is also NG with
        /// MaximumConnectionReach when all current members are active, and NG when an existing
        /// member is busy, ringing or already has a request pending. Otherwise the caller is marked
        /// as a requesting join member and is either updated in place and focused, or added as a
        /// new member. No OK response is sent here. On the member side the token only goes to the
        /// management view.
        /// </summary>
        private void OnConfAckJoinRequest_OK(clsConferenceCommToken Token)
        {
            Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor.ToString());

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:
                    Thread.Sleep(200);
                    if (CDataBuffer.m_ConferenceData.IsConfRoomUIOpened == false)
                    {
                        // The received token is reused and only its MessageType and Result are
                        // changed, so the reply returns with the same endpoints and request
                        // details.
                        Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                        Token.Result = clsConferenceCommToken.ResultType.NG;
                        m_ConfAckController.SendMessage(Token);
                    }
                    else if (IsAllowJoinConferenceRoom == false)
                    {
                        Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                        Token.Result = clsConferenceCommToken.ResultType.NG;
                        Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.NotAllowJoin;
                        m_ConfAckController.SendMessage(Token);
                    }
                    else
                    {
                        clsConferenceUser cUser = new clsConferenceUser();
                        cUser.OfficePhone = Token.TokenExtension.Trim();
                        cUser.IsOwnServer = true;
                        cUser.CallFlowType = clsConferenceUser.CALLFLOWTYPE.INCOMING;

                        // The full-room check comes before the existence check, so even a caller
                        // already in the group is refused with MaximumConnectionReach when every
                        // member is active.
                        if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsAllCurrentConfGroupMemberActive() == true)
                        {
                            Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                            Token.Result = clsConferenceCommToken.ResultType.NG;
                            Token.ReasonType = clsConferenceCommToken.ReasonTypeEnum.MaximumConnectionReach;
                            m_ConfAckController.SendMessage(Token);
                        }
                        else if (CDataBuffer.m_ConferenceData.ConferenceRoomData.IsCurrentConfGroupMemberExist(cUser) == true)
                        {
                            // cUser2 is only a lookup key. GetCurrentConfGroupMemberByExtension
                            // fills it from room data, and only its DisplayName is copied into
                            // cUser. Its status fields are used for the busy and pending checks.
                            clsConferenceUser cUser2 = new clsConferenceUser();
                            cUser2.OfficePhone = cUser.OfficePhone;
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(cUser2);
                            cUser.DisplayName = cUser2.DisplayName;

                            bool tempToRingStatus = false;
                            if (cUser2.ExtensionStatus == CDataStrucMain.LineStatus.Busy ||
                                cUser2.ExtensionStatus == CDataStrucMain.LineStatus.Ringing)
                            {
                                tempToRingStatus = true;
                            } // the user already has an invitation pending
                            else if (cUser2.RequestType == clsConferenceUser.REQUESTTYPE.NONE &&
                                cUser2.RequestOperation != clsConferenceUser.REQUEST_OPER.NONE)
                            {
                                tempToRingStatus = true;
                            }

                            if (tempToRingStatus == true)
                            {
                                Token.MessageType = clsConferenceCommToken.CommunicationType.JoinResponse;
                                Token.Result = clsConferenceCommToken.ResultType.NG;
                                m_ConfAckController.SendMessage(Token);
                                break;
                            }

                            // When the room entry has no name, the caller name is looked up from
                            // the phone number.
                            if (string.IsNullOrEmpty(cUser.DisplayName))
                            {
                                cUser.DisplayName = CA.CallControl.CClsCallControl.GetCallerName(cUser.OfficePhone, "Phone", string.Empty);
                            }

                            cUser.ExtensionFlag = clsUser.EXTFLAG.EXTENSION;
                            cUser.RequestType = clsConferenceUser.REQUESTTYPE.JOIN;
                            cUser.RequestOperation = clsConferenceUser.REQUEST_OPER.REQUESTING;
                            cUser.ExtensionStatus = CDataStrucMain.LineStatus.Idle;
                            // CallID is left empty on purpose. When the OK response arrives,
                            // OnConfAckJoinResponse_OK sees the empty CallID, sets the member to
                            // Ringing and starts its ringing timer.
                            cUser.CallInfo.CallID = string.Empty;
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMember(clsConferenceUser.OPERATION.PRIORITYNO, cUser);
                            FocusOnConferenceRoom(cUser.OfficePhone);
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(cUser.DisplayName))
                            {
                                cUser.DisplayName = CA.CallControl.CClsCallControl.GetCallerName(cUser.OfficePhone, "Phone", string.Empty);
                            }
                            cUser.ExtensionFlag = clsUser.EXTFLAG.EXTENSION;
                            cUser.RequestType = clsConferenceUser.REQUESTTYPE.JOIN;
                            cUser.RequestOperation = clsConferenceUser.REQUEST_OPER.REQUESTING;
                            cUser.ExtensionStatus = CDataStrucMain.LineStatus.Idle;
                            cUser.CallInfo.CallID = string.Empty;
                            AddMembersToConferenceRoom(cUser);
                        }
                    }
                    break;
                case clsConferenceCommToken.RequestorType.Member:
                    OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINREQ, Token);
                    break;
            }
        }

        /// <summary>
        /// Handles a join request that arrived with result NG. The initiator removes the member
        /// with that extension from the current group. The member updates the management view and
        /// shows a cannot-join message, unless the reason is JoinByPT, in which case no message is
        /// shown.
        /// </summary>
        private void OnConfAckJoinRequest_NG(clsConferenceCommToken Token)
        {
            Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor.ToString());

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:
                    clsConferenceUser cUser = new clsConferenceUser();
                    cUser.OfficePhone = Token.TokenExtension.Trim();
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.RemoveMemberFromCurrentConfGroup(cUser);
                    break;
                case clsConferenceCommToken.RequestorType.Member:
                    OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINREQ, Token);

                    switch (Token.ReasonType)
                    {
                        case clsConferenceCommToken.ReasonTypeEnum.JoinByPT:
                            break;
                        default:
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_NOTABLETOJOIN,
                                CMessageBox.buttontype.OKOnly,
                                "Communication Assistant",
                                CMessageBox.iconType.Error);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles a join response that arrived with result OK. The initiator looks the member up
        /// by extension and acts only if the member still has a request type and request operation
        /// other than NONE. It marks the request NORMAL/OK and, when the member has no call yet,
        /// sets Ringing and starts the ringing timer. The member updates the view as JOINRSP,
        /// passes MakeCallString to CheckInitiatorMakeConfCall, and then dials that string from its
        /// own extension.
        /// </summary>
        private void OnConfAckJoinResponse_OK(clsConferenceCommToken Token)
        {
            Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor.ToString());

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:
                    if (Token.Result == clsConferenceCommToken.ResultType.OK)
                    {
                        clsConferenceUser cUser = new clsConferenceUser();
                        cUser.OfficePhone = Token.TokenExtension.Trim();
                        cUser.IsOwnServer = true;
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(cUser);
                        if (cUser.RequestType != clsConferenceUser.REQUESTTYPE.NONE &&
                            cUser.RequestOperation != clsConferenceUser.REQUEST_OPER.NONE)
                        {
                            CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberRequestStatus(cUser,
                                clsConferenceUser.REQUESTTYPE.NORMAL,
                                clsConferenceUser.REQUEST_OPER.OK);

                            if (string.IsNullOrEmpty(cUser.CallInfo.CallID.Trim()))
                            {
                                CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO,
                                    cUser,
                                    CDataStrucMain.LineStatus.Ringing);
                                AddConferenceRoomRingingTimer(cUser);
                            }
                        }
                    }
                    break;
                case clsConferenceCommToken.RequestorType.Member:

                    OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINRSP, Token);
                    // CheckInitiatorMakeConfCall runs before MakeCall, so the conference data
                    // holds the call string before the outgoing call is placed.
                    CDataBuffer.m_ConferenceData.CheckInitiatorMakeConfCall(Token.MakeCallString.Trim());
                    CDataBuffer.MakeCall(CDataBuffer.strExt, Token.MakeCallString.Trim());
                    break;
            }
        }

        /// <summary>
        /// Handles a join response that arrived with result NG. The initiator always marks the
        /// member's request NORMAL/OK, which closes the pending state even though the join failed.
        /// A member with no call is shown as Unavailable and its ringing timer is removed. The
        /// member side behaves like a rejected request but reports a JOINRSP event.
        /// </summary>
        private void OnConfAckJoinResponse_NG(clsConferenceCommToken Token)
        {
            Console.WriteLine("[CMain][OnConfAckJoinRequest_OK] - Sent to " + Token.Requestor.ToString());

            switch (Token.Requestor)
            {
                case clsConferenceCommToken.RequestorType.Initiator:
                    clsConferenceUser cUser = new clsConferenceUser();
                    cUser.OfficePhone = Token.TokenExtension.Trim();
                    CDataBuffer.m_ConferenceData.ConferenceRoomData.GetCurrentConfGroupMemberByExtension(cUser);

                    CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberRequestStatus(cUser,
                        clsConferenceUser.REQUESTTYPE.NORMAL,
                        clsConferenceUser.REQUEST_OPER.OK);
                    if (string.IsNullOrEmpty(cUser.CallInfo.CallID.Trim()))
                    {
                        CDataBuffer.m_ConferenceData.ConferenceRoomData.UpdateCurrentConfGroupMemberCallStatus(clsConferenceUser.OPERATION.PRIORITYNO, cUser, CDataStrucMain.LineStatus.Unavailable);
                        RemoveConferenceRoomRingingTimer(cUser);
                    }
                    break;
                case clsConferenceCommToken.RequestorType.Member:
                    OnConfAckJoinReqRsp(ConfManagementStruct3.EVENTTYPE.JOINRSP, Token);

                    switch (Token.ReasonType)
                    {
                        case clsConferenceCommToken.ReasonTypeEnum.JoinByPT:
                            break;
                        default:
                            CMessageBox.GetInstances().showMsg(CConstant.GetInstance.CONF_MBX_NOTABLETOJOIN,
                                CMessageBox.buttontype.OKOnly,
                                "Communication Assistant",
                                CMessageBox.iconType.Error);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Queues every other CA server whose checkbox is ticked for connection; the own server and
        /// unticked servers are skipped. It returns true when at least one was queued, and only
        /// then sizes the progress bar from the queue count. Example: own server, A ticked and B
        /// unticked gives one queued server (A) and true. With a null list it returns false and
        /// queues nothing.
        /// </summary>
        bool IsNetworkServerConnectionRequired()
        {
            bool confDemoMode = false;
            if (CDataBuffer.g_lstOtherCAServersInfoList != null)
            {
                foreach (CDataStrucServerInfor.OtherCAServersInfo temp in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if (temp.AscId == CDataBuffer.OwnServerAscId || !temp.bIsChkboxChecked) continue;
                    CA.Network.CAcqNetworkFlow.m_singleton.Enqueue(temp.AscId, temp);
                    confDemoMode = true;
                }
            }

            if (confDemoMode)
            {
                CA.Login.CAcqInfoFrmPBX.GetInstance.InitProgressBarStep(CA.Network.CAcqNetworkFlow.m_singleton.QueueCount);
            }

            return confDemoMode;
        }

        /// <summary>
        /// Disconnects from every other CA server. Reconnection is switched off first so it cannot
        /// restart while teardown runs. With at least two servers listed, the server table is
        /// rewritten from the in-memory list and each connected or currently connecting server is
        /// logged out. The final steps run in every case, even with one or no server: they clear
        /// network data, stop the network flow and reconnection threads, and mark the own server
        /// Unconnected.
        /// </summary>
        void DisconnectNetworkServer(bool bAbort)
        {
            CDataBuffer.NetworkReconnection = false;

            if (CDataBuffer.g_lstOtherCAServersInfoList != null && CDataBuffer.g_lstOtherCAServersInfoList.Count >= 2)
            {
                try
                {
                    // The stored table is cleared before the rows are added, so that after
                    // UpdateTable it mirrors the list, including each server's checkbox state.
                    CA.DataBase.CCmdManager.ClearTable(CEnum.DBTBL_INTEGER.db_NetworkServer, "cadb_NetworkConnection", 0);

                    foreach (CDataStrucServerInfor.OtherCAServersInfo temp in CDataBuffer.g_lstOtherCAServersInfoList)
                    {
                        DataRow dr = CDataBuffer.dtblServer.NewRow();
                        dr["ID"] = temp.AscId;
                        dr["IP_Address"] = temp.CAServerIPAddress;
                        dr["BIsConnected"] = temp.bIsChkboxChecked;
                        dr["PbxName"] = temp.CAServerName;
                        dr["PortNo"] = temp.CAServerPortNo;
                        dr["ContactListGroup"] = temp.strContactListGroup;

                        CDataBuffer.dtblServer.Rows.Add(dr);
                    }

                    CA.DataBase.CCmdManager.UpdateTable(CEnum.DBTBL_INTEGER.db_NetworkServer, "cadb_NetworkConnection", CEnum.DB_INTEGER.DB_USER);
                }
                catch (Exception ex)
                {
                    CErrorLog.writeError(string.Format("[CMain - {0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
                }

                foreach (CDataStrucServerInfor.OtherCAServersInfo temp in CDataBuffer.g_lstOtherCAServersInfoList)
                {
                    if (temp.AscId == CDataBuffer.OwnServerAscId) continue;

                    // A server counts for logout when it is marked Connected, or when it is the
                    // one CAcqNetworkFlow is connecting to right now.
                    if (temp.Status == CDataStrucServerInfor.NetworkStatus.Connected ||
                        CA.Network.CAcqNetworkFlow.m_singleton.Connect_AssocId == temp.AscId)
                    {
                        CClientEngineClientIF.CALogout(temp.AscId, bAbort);

                        // The thread blocks for one second after each logout before the
                        // LAN-disconnected event is raised. With three servers to log out, the
                        // loop takes about three seconds.
                        Thread.Sleep(1000);
                        myCA.NetworkServer_LanDisconnectedEvent(temp.AscId, false);
                    }
                }
            }

            CBaseNetworkDataInfo.m_Singleton.ClearAll();
            CA.Network.CAcqNetworkFlow.m_singleton.TerminateThread();
            CA.Network_Reconnection.NetworkReconnection.m_singleton.TerminateThread();
            CA.DataAccess.clsNetworkOperationData.m_singleton.UpdateNetworkStatus(CDataBuffer.OwnServerAscId, CDataStrucServerInfor.NetworkStatus.Unconnected);
        }
    }
}
