/*
 * Wraps the native CSTA adapter as a static API: each public method passes its arguments to the
 * private Request helper, which turns enums into ints and reduces the adapter's return to CSTA_OK
 * or CSTA_FAIL. Answers come back through Receive, which the static constructor registers before
 * any member can run, and which routes them by kind to the client's callbacks. CA-server logins
 * don't go straight out: CAServerLogin puts them in clsRequestManagerData's queue, and Receive and
 * NextCAServerLogin move the queue on. Register callbacks before sending requests, because an
 * answer that arrives while its callback is unset is dropped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;

namespace KXCstaAPI
{
    /// <summary>
    /// Managed phone-system (CSTA) API. Every request is handed to the native adapter
    /// (CSTA_APIAdapter.Request) under the method's own name, with its request id and its other
    /// arguments in order (enums as their int values); it returns at once. The answers come back
    /// through the adapter's receive callback and are dispatched here to the three callbacks the
    /// client registered: events, linked replies (list data) and results.
    /// </summary>
    public static class KXCstaAPILibrary
    {
        /// <summary>
        /// Called for every event answer, and for a lost link. Unlike the other two callbacks it
        /// gets no request id, so its signature can't tie an event to a request.
        /// </summary>
        public delegate void EVENTCALLBACK(EventType eventType, CClsAbstractEvent clsAbsEvent);
        /// <summary>
        /// reqId is passed on unchanged from the adapter's answer, so a client matches it against
        /// the reqId it gave when it sent the request.
        /// </summary>
        public delegate void LINKEDREPLYCALLBACK(int requestID, ReplyType replyType, CClsAbstractReply clsAbsReply);
        /// <summary>
        /// Besides normal results, NextCAServerLogin also calls this with a UniversalFailure, under
        /// the RequestID of each queued CA-server login it reports as failed.
        /// </summary>
        public delegate void RESULTCALLBACK(int requestID, ResultType resultType, CClsAbstractResult clsAbsResult);

        // Answer kinds of the adapter's receive callback.
        private const int KIND_EVENT = 0;
        private const int KIND_LINKEDREPLY = 1;
        private const int KIND_RESULT = 2;
        /// <summary>
        /// For this kind Receive ignores reqId, type and data, and builds its own event.
        /// </summary>
        private const int KIND_LINKDOWN = 3;

        /// <summary>The association id of the own server (the client engine's serverType.ownServer).</summary>
        private const int OWN_SERVER_ASCID = 1;

        /// <summary>
        /// Null until the client registers a callback. Receive checks each one before calling it,
        /// so answers of a kind that has no callback are dropped, not kept.
        /// </summary>
        private static EVENTCALLBACK m_EventCallBack;
        private static LINKEDREPLYCALLBACK m_LinkedReplyCallBack;
        private static RESULTCALLBACK m_ResultCallBack;

        /// <summary>
        /// C# runs a static constructor before the first use of any static member, so the adapter
        /// already holds Receive when CALogin's Connect or any Request runs.
        /// </summary>
        static KXCstaAPILibrary()
        {
            CSTA_APIAdapter.SetReceiveCallBack(Receive);
        }

        #region Callback registration
        /// <summary>
        /// Replaces any earlier callback. Passing null turns event delivery off, including the
        /// LAN-disconnected event.
        /// </summary>
        public static void SetEventCallBack(EVENTCALLBACK eventCallBack)
        {
            m_EventCallBack = eventCallBack;
        }

        public static void SetLinkedReplyCallBack(LINKEDREPLYCALLBACK linkedReplyCallBack)
        {
            m_LinkedReplyCallBack = linkedReplyCallBack;
        }

        /// <summary>
        /// Failed queued CA-server logins are also reported here. With no result callback set,
        /// those failures reach no one.
        /// </summary>
        public static void SetResultCallBack(RESULTCALLBACK resultCallBack)
        {
            m_ResultCallBack = resultCallBack;
        }

        /// <summary>
        /// Hands one answer from the adapter to the matching registered callback. A finished
        /// CA-server login lets the next queued one go; a lost link drops the queued logins and
        /// is reported as a LAN-disconnected event of the own server.
        /// </summary>
        private static void Receive(int kind, int reqId, int type, object data)
        {
            // A fault in a client handler is reported and ends only that answer; the link and
            // the answers after it go on.
            try
            {
                // kind picks the callback. type is cast to that callback's enum, and data is cast
                // with "as", so data of a different class reaches the handler as null. A kind
                // outside these four matches no case and is ignored.
                switch (kind)
                {
                    case KIND_EVENT:
                        if (m_EventCallBack != null)
                            m_EventCallBack((EventType)type, data as CClsAbstractEvent);
                        break;
                    case KIND_LINKEDREPLY:
                        if (m_LinkedReplyCallBack != null)
                            m_LinkedReplyCallBack(reqId, (ReplyType)type, data as CClsAbstractReply);
                        break;
                    case KIND_RESULT:
                        if (m_ResultCallBack != null)
                            m_ResultCallBack(reqId, (ResultType)type, data as CClsAbstractResult);
                        // Runs after the client's result callback, so the client sees a login's
                        // result before the next queued login is sent. The queue moves on only
                        // when RemoveCACLoginRequest returns true for this reqId.
                        if (clsRequestManagerData.GetInstance.RemoveCACLoginRequest(reqId))
                            NextCAServerLogin();
                        break;
                    case KIND_LINKDOWN:
                        // The request manager is told before the client's event callback runs, so
                        // by the time the client hears of the loss the queued logins have already
                        // been handled.
                        clsRequestManagerData.GetInstance.LANDisconnected();
                        // The adapter sends no event data with this kind, so the event is built
                        // here, with asscID set to the own server's id of 1.
                        if (m_EventCallBack != null)
                            m_EventCallBack(EventType.eventType_LANDisconnectedEvent, new LANDisconnectedEvent { asscID = OWN_SERVER_ASCID });
                        break;
                }
            }
            catch (Exception ex)
            {
                // The raw kind, type and reqId are logged so the failing answer can be found. The
                // exception is swallowed, so nothing is rethrown into the adapter's callback.
                Trace.WriteLine("[KXCstaAPILibrary][Receive] kind " + kind + " type " + type + " reqId " + reqId + ": " + ex);
            }
        }

        /// <summary>
        /// Sends the next queued CA-server login; one that cannot be sent is answered as failed
        /// and the one after it is tried.
        /// </summary>
        private static void NextCAServerLogin()
        {
            // ProcessNextCACLoginRequest fills failLogin through ref on each pass. It starts as an
            // empty struct so that the ref argument has a value.
            clsRequestManagerData.CACLoginStruct failLogin = new clsRequestManagerData.CACLoginStruct();
            // Each true return means failLogin holds a login to report, and the loop tries again.
            // The first false return ends the loop.
            while (clsRequestManagerData.GetInstance.ProcessNextCACLoginRequest(ref failLogin))
            {
                // The failure goes to the client under that login's own RequestID, typed
                // resultType_EventNotify. With no callback set, the loop still runs to its end.
                if (m_ResultCallBack != null)
                    m_ResultCallBack(failLogin.RequestID, ResultType.resultType_EventNotify, new UniversalFailure());
            }
        }

        /// <summary>
        /// Every caller here passes its arguments one by one, so the params array is built for this
        /// call, and rewriting its slots touches nothing of the caller's.
        /// </summary>
        private static ErrorCode Request(string function, int reqId, params object[] args)
        {
            // Only top-level arguments are scanned. An enum inside a list or object, such as
            // ConfGroupFunction.GroupType, reaches the adapter unchanged, and bools, strings and
            // byte arrays pass as they are.
            for (int i = 0; i < args.Length; i++)
            {
                // Convert.ToInt32 reads the enum's underlying value: a member declared as 3 goes
                // as 3. An underlying value outside the int range throws an OverflowException that
                // reaches the caller.
                if (args[i] is Enum)
                    args[i] = Convert.ToInt32(args[i]);
            }
            // Any adapter code other than CSTA_OK becomes CSTA_FAIL, so the adapter's specific
            // code is lost. CSTA_OK means only that the request was handed over; the outcome
            // arrives later through a callback.
            return CSTA_APIAdapter.Request(function, reqId, args) == (int)ErrorCode.CSTA_OK ? ErrorCode.CSTA_OK : ErrorCode.CSTA_FAIL;
        }
        #endregion

        #region Login and monitor
        /// <summary>
        /// Opens the link to the phone system at ipAddress:port, then sends the login.
        /// </summary>
        public static ErrorCode CALogin(string orgCallNumber, string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int port, CDataStrucMain.ConKind conKind, int reqId)
        {
            // The link is opened first, so a failed Connect returns CSTA_FAIL and sends nothing.
            // ipAddress and port go to Connect and are also sent again inside the login request.
            if (CSTA_APIAdapter.Connect(ipAddress, port) != (int)ErrorCode.CSTA_OK)
                return ErrorCode.CSTA_FAIL;
            return Request("CALogin", reqId, orgCallNumber, password, appTitle, ipAddress, port, conKind);
        }

        /// <summary>
        /// CA-server logins go one at a time through the login queue; the next one is sent when
        /// the result of the one ahead arrives.
        /// </summary>
        public static ErrorCode CAServerLogin(string orgCallNumber, string password, CDataStrucMain.AppTitle appTitle, string ipAddress, int port, string versionNo, int sessionID, int reqId, int conKind, int ascId)
        {
            IPAddress address;
            // Text that doesn't parse as an IP address fails at once: nothing is queued or sent
            // for reqId.
            if (!IPAddress.TryParse(ipAddress, out address))
                return ErrorCode.CSTA_FAIL;
            // The address is stored as its raw bytes, 4 for an IPv4 text and 16 for IPv6. Here
            // conKind is a plain int, while CALogin takes the enum.
            clsRequestManagerData.CACLoginStruct login = new clsRequestManagerData.CACLoginStruct(orgCallNumber, password, appTitle, address.GetAddressBytes(), port, versionNo, sessionID, reqId, conKind, ascId);
            // The code returned comes from the queue, not from the adapter. It doesn't mean the
            // login was sent; that can happen later, when the result of the login ahead of it
            // arrives.
            return clsRequestManagerData.GetInstance.AddCACLoginRequest(login);
        }

        /// <summary>
        /// Goes straight to the adapter instead of through the login queue, so it can overtake
        /// CA-server logins that are still waiting.
        /// </summary>
        public static ErrorCode CAServerVerifyLogin(string orgCallNumber, string ipAddress, int reqId)
        {
            return Request("CAServerVerifyLogin", reqId, orgCallNumber, ipAddress);
        }

        public static ErrorCode CALogout(int reqId, int ascId)
        {
            return Request("CALogout", reqId, ascId);
        }

        /// <summary>
        /// The caller gives no request id here, so 0 is sent in its place. SetExtraTimeOut,
        /// SentLoginCompleteGenericEvent, CancelSetConfGroupFunctionList and
        /// CAServerMissedCallDelReq do the same, so answers to them can't be told apart by id.
        /// </summary>
        public static ErrorCode CAAbort(int ascId)
        {
            return Request("CAAbort", 0, ascId);
        }

        public static ErrorCode ChangeLoginPassword(string orgCallNumber, string oldPassword, string newPassword, int reqId)
        {
            return Request("ChangeLoginPassword", reqId, orgCallNumber, oldPassword, newPassword);
        }

        public static ErrorCode GetCALoginState(string orgCallNumber, int reqId, int ascId)
        {
            return Request("GetCALoginState", reqId, orgCallNumber, ascId);
        }

        public static ErrorCode StartCAMonitor(string orgCallNumber, int reqId, int ascId)
        {
            return Request("StartCAMonitor", reqId, orgCallNumber, ascId);
        }

        /// <summary>
        /// Unlike StartCAMonitor, this sends no ascId, only the number.
        /// </summary>
        public static ErrorCode StartMonitor(string orgCallNumber, int reqId)
        {
            return Request("StartMonitor", reqId, orgCallNumber);
        }

        /// <summary>
        /// Sends nothing but reqId, so no device is named in the request.
        /// </summary>
        public static ErrorCode StopMonitor(int reqId)
        {
            return Request("StopMonitor", reqId);
        }

        public static ErrorCode SetCAIPAddress(string orgCallNumber, string ipAddress, int port, int reqId)
        {
            return Request("SetCAIPAddress", reqId, orgCallNumber, ipAddress, port);
        }

        public static ErrorCode GetCAIPAddress(string targetCallNo, int reqId, int ascId)
        {
            return Request("GetCAIPAddress", reqId, targetCallNo, ascId);
        }

        /// <summary>
        /// The adapter's return is discarded, so the caller can't tell whether the setting was
        /// taken. The bool is sent as a bool, since Request converts only enums.
        /// </summary>
        public static void SetExtraTimeOut(bool isExtraTimeOut)
        {
            Request("SetExtraTimeOut", 0, isExtraTimeOut);
        }

        public static ErrorCode SentLoginCompleteGenericEvent(int ascId)
        {
            return Request("SentLoginCompleteGenericEvent", 0, ascId);
        }

        /// <summary>
        /// len travels beside data and is not checked against data.Length here. The caller must
        /// keep the two in step.
        /// </summary>
        public static ErrorCode SendChatDataReq(string srcExtNumber, string dstExtNumber, int kind, int len, byte[] data, int reqId, int ascId)
        {
            return Request("SendChatDataReq", reqId, srcExtNumber, dstExtNumber, kind, len, data, ascId);
        }
        #endregion

        #region Call control
        public static ErrorCode MakeCall(string orgCallNumber, string calledNumber, string followMeNumber, string reserve, int reqId)
        {
            return Request("MakeCall", reqId, orgCallNumber, calledNumber, followMeNumber, reserve);
        }

        public static ErrorCode SetMakeCall(string orgCallNumber, string callID, string calledNumber, string followMeNumber, string reserve, int reqId)
        {
            return Request("SetMakeCall", reqId, orgCallNumber, callID, calledNumber, followMeNumber, reserve);
        }

        public static ErrorCode AnswerCall(string orgCallNumber, string callID, int reqId)
        {
            return Request("AnswerCall", reqId, orgCallNumber, callID);
        }

        /// <summary>
        /// clrDeviceID is an int and goes between the two strings, in signature order. The call
        /// itself is named by callID.
        /// </summary>
        public static ErrorCode ClearConnection(string clrCallNumber, int clrDeviceID, string callID, int reqId)
        {
            return Request("ClearConnection", reqId, clrCallNumber, clrDeviceID, callID);
        }

        public static ErrorCode DialDigits(string orgCallNumber, string callID, string dialNumber, int reqId)
        {
            return Request("DialDigits", reqId, orgCallNumber, callID, dialNumber);
        }

        public static ErrorCode CallWaiting(string orgCallNumber, string callID, int reqId)
        {
            return Request("CallWaiting", reqId, orgCallNumber, callID);
        }

        public static ErrorCode DNDOverride(string orgCallNumber, string callID, int reqId)
        {
            return Request("DNDOverride", reqId, orgCallNumber, callID);
        }

        public static ErrorCode CallBack(string orgCallNumber, string callID, int reqId)
        {
            return Request("CallBack", reqId, orgCallNumber, callID);
        }

        /// <summary>
        /// timer follows reqId in the signature but is sent last, after cbid, because reqId has its
        /// own slot in Request and is removed from the argument list.
        /// </summary>
        public static ErrorCode CallBackInvoke(string reqDev, string trDev, int cbid, int reqId, int timer)
        {
            return Request("CallBackInvoke", reqId, reqDev, trDev, cbid, timer);
        }

        public static ErrorCode LeaveMessageWaiting(string orgCallNumber, string callID, int reqId)
        {
            return Request("LeaveMessageWaiting", reqId, orgCallNumber, callID);
        }

        public static ErrorCode DeleteMessageWaiting(string orgCallNumber, string targetCallNumber, int reqId)
        {
            return Request("DeleteMessageWaiting", reqId, orgCallNumber, targetCallNumber);
        }

        /// <summary>
        /// The device being picked up and its call ID go first; the requesting device goes last.
        /// </summary>
        public static ErrorCode CallPickup(string pickedUpCallNo, string callID, string requestingCallNo, int reqId)
        {
            return Request("CallPickup", reqId, pickedUpCallNo, callID, requestingCallNo);
        }

        public static ErrorCode GetCallInfo(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetCallInfo", reqId, devCallNumber, ascId);
        }

        public static ErrorCode HoldCall(string orgCallNumber, string callID, int reqId)
        {
            return Request("HoldCall", reqId, orgCallNumber, callID);
        }

        public static ErrorCode RetrieveCall(string retrieveCallNo, string retrieveCallID, int reqId)
        {
            return Request("RetrieveCall", reqId, retrieveCallNo, retrieveCallID);
        }

        public static ErrorCode PrepareTransfer(string existingCallNo, string callID, string devCallNumber, int reqId)
        {
            return Request("PrepareTransfer", reqId, existingCallNo, callID, devCallNumber);
        }

        /// <summary>
        /// Both calls are named by a device and call-ID pair, held first and active second.
        /// ConferenceCall and SplitCall send the same shape under their own names.
        /// </summary>
        public static ErrorCode TransferCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID, int reqId)
        {
            return Request("TransferCall", reqId, heldCallNo, heldCallID, activeCallNo, activeCallID);
        }

        public static ErrorCode PrepareConference(string existingCallNo, string callID, string consultedDevCallNo, int reqId)
        {
            return Request("PrepareConference", reqId, existingCallNo, callID, consultedDevCallNo);
        }

        public static ErrorCode ConferenceCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID, int reqId)
        {
            return Request("ConferenceCall", reqId, heldCallNo, heldCallID, activeCallNo, activeCallID);
        }

        public static ErrorCode SplitCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID, int reqId)
        {
            return Request("SplitCall", reqId, heldCallNo, heldCallID, activeCallNo, activeCallID);
        }

        public static ErrorCode ParkCall(string parkingCallNo, string parkingCallID, int parkToDeviceNo, int reqId)
        {
            return Request("ParkCall", reqId, parkingCallNo, parkingCallID, parkToDeviceNo);
        }

        /// <summary>
        /// Here the picked-up side is named by an int device number, not by a dialling string like
        /// most call methods.
        /// </summary>
        public static ErrorCode ParkRetrieve(int pickedUpDevNo, string pickedUpCallID, string requestingCallNo, int reqId)
        {
            return Request("ParkRetrieve", reqId, pickedUpDevNo, pickedUpCallID, requestingCallNo);
        }

        public static ErrorCode DoorOpen(string orgCallNumber, string callID, int reqId)
        {
            return Request("DoorOpen", reqId, orgCallNumber, callID);
        }

        public static ErrorCode TollChange(string orgCallNumber, string callID, int tolLevel, int reqId)
        {
            return Request("TollChange", reqId, orgCallNumber, callID, tolLevel);
        }

        public static ErrorCode RedirectCall(string divertedCallNo, string destinationNumber, bool flg, string callID, int reqId)
        {
            return Request("RedirectCall", reqId, divertedCallNo, destinationNumber, flg, callID);
        }

        /// <summary>
        /// ListenIn, BusyOverride and TakeOver share one argument shape and differ only in the
        /// function name sent. flg goes as a bool between the two numbers.
        /// </summary>
        public static ErrorCode ListenIn(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID, int reqId)
        {
            return Request("ListenIn", reqId, orgCallNumber, flg, targetCallNumber, failedCallID);
        }

        public static ErrorCode BusyOverride(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID, int reqId)
        {
            return Request("BusyOverride", reqId, orgCallNumber, flg, targetCallNumber, failedCallID);
        }

        public static ErrorCode TakeOver(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID, int reqId)
        {
            return Request("TakeOver", reqId, orgCallNumber, flg, targetCallNumber, failedCallID);
        }

        /// <summary>
        /// The int connectionDevNo sits between the dialling number and callID; the characters to
        /// send go last.
        /// </summary>
        public static ErrorCode SendDTMF(string connectionCallNo, int connectionDevNo, string callID, string sendCharacter, int reqId)
        {
            return Request("SendDTMF", reqId, connectionCallNo, connectionDevNo, callID, sendCharacter);
        }

        public static ErrorCode SendFlash(string connectionCallNo, string callID, int reqId)
        {
            return Request("SendFlash", reqId, connectionCallNo, callID);
        }

        public static ErrorCode TransferToVM(string existingCallNo, string callID, string consultedDevCallNo, string mailBoxNo, int reqId)
        {
            return Request("TransferToVM", reqId, existingCallNo, callID, consultedDevCallNo, mailBoxNo);
        }

        public static ErrorCode TwoWayRec(string connectionCallNo, string callID, string vmGroupExtNo, int reqId)
        {
            return Request("TwoWayRec", reqId, connectionCallNo, callID, vmGroupExtNo);
        }

        /// <summary>
        /// button is a plain int, so Request converts nothing here.
        /// </summary>
        public static ErrorCode ButtonPress(string buttonPressExtNo, int button, int reqId)
        {
            return Request("ButtonPress", reqId, buttonPressExtNo, button);
        }
        #endregion

        #region Lists
        /// <summary>
        /// Where a list method takes ascId, it is sent last, after any key such as a group number.
        /// For example, GetTrunkGroupMember sends trunkGroupNo and then ascId.
        /// </summary>
        public static ErrorCode GetFeatureList(int reqId, int ascId)
        {
            return Request("GetFeatureList", reqId, ascId);
        }

        public static ErrorCode GetTrunkGroupList(int reqId, int ascId)
        {
            return Request("GetTrunkGroupList", reqId, ascId);
        }

        public static ErrorCode GetTrunkGroupMember(int trunkGroupNo, int reqId, int ascId)
        {
            return Request("GetTrunkGroupMember", reqId, trunkGroupNo, ascId);
        }

        public static ErrorCode GetExtensionGroupList(int reqId, int ascId)
        {
            return Request("GetExtensionGroupList", reqId, ascId);
        }

        public static ErrorCode GetExtensionGroupMember(int extGroupNo, int reqId, int ascId)
        {
            return Request("GetExtensionGroupMember", reqId, extGroupNo, ascId);
        }

        public static ErrorCode GetIncomingGroupList(int reqId, int ascId)
        {
            return Request("GetIncomingGroupList", reqId, ascId);
        }

        public static ErrorCode GetIncomingGroupMember(int incomingGroupDevNo, int reqId, int ascId)
        {
            return Request("GetIncomingGroupMember", reqId, incomingGroupDevNo, ascId);
        }

        public static ErrorCode GetVMGroupList(int reqId, int ascId)
        {
            return Request("GetVMGroupList", reqId, ascId);
        }

        /// <summary>
        /// The VM and UM group member requests name the group by a dialling string, while the
        /// trunk, extension, incoming and broadcast ones use an int.
        /// </summary>
        public static ErrorCode GetVMGroupMember(string vmGroupDialNo, int reqId, int ascId)
        {
            return Request("GetVMGroupMember", reqId, vmGroupDialNo, ascId);
        }

        public static ErrorCode GetUMGroupList(int reqId, int ascId)
        {
            return Request("GetUMGroupList", reqId, ascId);
        }

        public static ErrorCode GetUMGroupMember(string umGroupDialNo, int reqId, int ascId)
        {
            return Request("GetUMGroupMember", reqId, umGroupDialNo, ascId);
        }

        public static ErrorCode GetBroadcastGroupList(int reqId, int ascId)
        {
            return Request("GetBroadcastGroupList", reqId, ascId);
        }

        public static ErrorCode GetBroadcastGroupMember(int broadcastGroupNo, int reqId, int ascId)
        {
            return Request("GetBroadcastGroupMember", reqId, broadcastGroupNo, ascId);
        }

        public static ErrorCode GetDoorphoneList(int reqId, int ascId)
        {
            return Request("GetDoorphoneList", reqId, ascId);
        }

        public static ErrorCode GetExternalSensorList(int reqId, int ascId)
        {
            return Request("GetExternalSensorList", reqId, ascId);
        }

        public static ErrorCode GetSVMList(int reqId, int ascId)
        {
            return Request("GetSVMList", reqId, ascId);
        }

        public static ErrorCode GetPagingGroup(int reqId, int ascId)
        {
            return Request("GetPagingGroup", reqId, ascId);
        }

        public static ErrorCode GetExternalPager(int reqId, int ascId)
        {
            return Request("GetExternalPager", reqId, ascId);
        }

        public static ErrorCode GetParkDevice(int reqId, int ascId)
        {
            return Request("GetParkDevice", reqId, ascId);
        }

        public static ErrorCode GetNetworkInterfaceDeviceList(int reqId, int ascId)
        {
            return Request("GetNetworkInterfaceDeviceList", reqId, ascId);
        }

        public static ErrorCode GetAbsentMessage(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetAbsentMessage", reqId, devCallNumber, ascId);
        }

        public static ErrorCode GetFwdDnd(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetFwdDnd", reqId, devCallNumber, ascId);
        }

        public static ErrorCode GetMessageWaiting(string orgCallNumber, int reqId, int ascId)
        {
            return Request("GetMessageWaiting", reqId, orgCallNumber, ascId);
        }

        public static ErrorCode GetExtDevData(string orgCallNumber, int reqId, int ascId)
        {
            return Request("GetExtDevData", reqId, orgCallNumber, ascId);
        }

        /// <summary>
        /// Sends no ascId, unlike most of the Get methods around it; the group is named by its dial
        /// number alone.
        /// </summary>
        public static ErrorCode GetICDGroupLoginLogoutState(string icdGroupDialNumber, int reqId)
        {
            return Request("GetICDGroupLoginLogoutState", reqId, icdGroupDialNumber);
        }

        /// <summary>
        /// Sends no ascId. startSerialNo and getNumber go in that order.
        /// </summary>
        public static ErrorCode GetSystemSpeedDial(int startSerialNo, int getNumber, int reqId)
        {
            return Request("GetSystemSpeedDial", reqId, startSerialNo, getNumber);
        }

        /// <summary>
        /// Same as GetSystemSpeedDial, with tenantNo added last.
        /// </summary>
        public static ErrorCode GetSystemSpeedDialWithTenantNo(int startSerialNo, int getNumber, int tenantNo, int reqId)
        {
            return Request("GetSystemSpeedDialWithTenantNo", reqId, startSerialNo, getNumber, tenantNo);
        }

        public static ErrorCode GetAllAbsentMessage(int reqId, int ascId)
        {
            return Request("GetAllAbsentMessage", reqId, ascId);
        }

        public static ErrorCode GetAllFwdDND(int reqId, int ascId)
        {
            return Request("GetAllFwdDND", reqId, ascId);
        }

        public static ErrorCode GetAllWakeup(int reqId, int ascId)
        {
            return Request("GetAllWakeup", reqId, ascId);
        }

        public static ErrorCode GetAllCallLockLog(int reqId, int ascId)
        {
            return Request("GetAllCallLockLog", reqId, ascId);
        }

        public static ErrorCode GetAllRemoteLock(int reqId, int ascId)
        {
            return Request("GetAllRemoteLock", reqId, ascId);
        }

        public static ErrorCode GetAllSxdpMaster(int reqId, int ascId)
        {
            return Request("GetAllSxdpMaster", reqId, ascId);
        }
        #endregion

        #region PBX data and station settings
        public static ErrorCode GetSystemID(int reqId, int ascId)
        {
            return Request("GetSystemID", reqId, ascId);
        }

        /// <summary>
        /// Sends only reqId, with no ascId.
        /// </summary>
        public static ErrorCode GetSystemInformation(int reqId)
        {
            return Request("GetSystemInformation", reqId);
        }

        public static ErrorCode GetTimeService(int tenantNo, int reqId, int ascId)
        {
            return Request("GetTimeService", reqId, tenantNo, ascId);
        }

        /// <summary>
        /// mode is an enum and reaches the adapter as its int value.
        /// </summary>
        public static ErrorCode SetTimeService(int tenantNo, CDataStrucMain.TimeServiceMode mode, int reqId)
        {
            return Request("SetTimeService", reqId, tenantNo, mode);
        }

        public static ErrorCode GetSupervisorReport(string icdGroupDialNumber, int reqId)
        {
            return Request("GetSupervisorReport", reqId, icdGroupDialNumber);
        }

        public static ErrorCode GetAllTenantSpeedDialRevision(int reqId, int ascId)
        {
            return Request("GetAllTenantSpeedDialRevision", reqId, ascId);
        }

        /// <summary>
        /// characterType goes as its int value. umPresenceNo follows reqId in the signature but is
        /// sent straight after absentMessage.
        /// </summary>
        public static ErrorCode SetAbsentMessage(string orgCallNumber, CDataStrucMain.CharacterType characterType, string absentMessage, int reqId, int umPresenceNo)
        {
            return Request("SetAbsentMessage", reqId, orgCallNumber, characterType, absentMessage, umPresenceNo);
        }

        /// <summary>
        /// Internal and external forwarding travel in one request: type, dialling number and
        /// activate flag for each, internal first. Both enum types go as ints.
        /// </summary>
        public static ErrorCode SetFwdDnd(string orgCallNumber, CDataStrucMain.IntFwdDNDType intFwdType, string intFwdDiallingNumber, bool intActivateFwd, CDataStrucMain.ExtFwdDNDType extFwdType, string extFwdDiallingNumber, bool extActivateFwd, int reqId)
        {
            return Request("SetFwdDnd", reqId, orgCallNumber, intFwdType, intFwdDiallingNumber, intActivateFwd, extFwdType, extFwdDiallingNumber, extActivateFwd);
        }

        /// <summary>
        /// characterType goes as an int just before speedDialName, as it does before the message in
        /// SetAbsentMessage.
        /// </summary>
        public static ErrorCode SetSystemSpeedDial(string orgCallNumber, int serialNumber, string registeredDigits, CDataStrucMain.CharacterType characterType, string speedDialName, int reqId)
        {
            return Request("SetSystemSpeedDial", reqId, orgCallNumber, serialNumber, registeredDigits, characterType, speedDialName);
        }

        public static ErrorCode GetSystemDataInfoCOS(string extNumber, int reqId, int ascId)
        {
            return Request("GetSystemDataInfoCOS", reqId, extNumber, ascId);
        }

        public static ErrorCode GetSystemDataInfoCOSSetting(int reqId, int ascId)
        {
            return Request("GetSystemDataInfoCOSSetting", reqId, ascId);
        }

        public static ErrorCode GetSystemDataInfoCentralizedVM(int reqId, int ascId)
        {
            return Request("GetSystemDataInfoCentralizedVM", reqId, ascId);
        }

        public static ErrorCode GetSystemDataInfoPBXNumber(int reqId, int ascId)
        {
            return Request("GetSystemDataInfoPBXNumber", reqId, ascId);
        }

        public static ErrorCode GetSystemDataInfoSxdpMaster(string extensionNo, int reqId, int ascId)
        {
            return Request("GetSystemDataInfoSxdpMaster", reqId, extensionNo, ascId);
        }

        public static ErrorCode GetSystemDataInfoWakeup(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetSystemDataInfoWakeup", reqId, devCallNumber, ascId);
        }

        /// <summary>
        /// The wakeUp object is sent whole and unconverted, because only top-level enums are turned
        /// into ints.
        /// </summary>
        public static ErrorCode SetSystemDataInfoWakeUp(string devCallNumber, GetSystemDataInfoWakeUp wakeUp, int reqId)
        {
            return Request("SetSystemDataInfoWakeUp", reqId, devCallNumber, wakeUp);
        }

        public static ErrorCode GetSystemDataInfoCallLockLog(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetSystemDataInfoCallLockLog", reqId, devCallNumber, ascId);
        }

        public static ErrorCode GetSystemDataInfoRemoteLock(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetSystemDataInfoRemoteLock", reqId, devCallNumber, ascId);
        }

        /// <summary>
        /// pwLockFlag is a plain int, not an enum or a bool, so it goes exactly as given.
        /// </summary>
        public static ErrorCode SetSystemDataInfoRemoteLock(string devCallNumber, int pwLockFlag, int reqId)
        {
            return Request("SetSystemDataInfoRemoteLock", reqId, devCallNumber, pwLockFlag);
        }

        public static ErrorCode SetSystemDataPasswordClear(string devCallNumber, int reqId)
        {
            return Request("SetSystemDataPasswordClear", reqId, devCallNumber);
        }

        /// <summary>
        /// Unlike its neighbours, reqId comes first in this signature. The target list is one
        /// argument, sent after devCallNumber.
        /// </summary>
        public static ErrorCode SetSystemDataPasswordClearList(int reqId, string devCallNumber, List<string> targetDeviceNumber)
        {
            return Request("SetSystemDataPasswordClearList", reqId, devCallNumber, targetDeviceNumber);
        }

        public static ErrorCode GetDeviceLocation(string extensionNo, int reqId, int ascId)
        {
            return Request("GetDeviceLocation", reqId, extensionNo, ascId);
        }

        public static ErrorCode GetCOSInfo(int cosSetting, int reqId, int ascId)
        {
            return Request("GetCOSInfo", reqId, cosSetting, ascId);
        }

        /// <summary>
        /// Sends the COS manager setting request to the phone system's maintenance port; the
        /// setting itself comes back as resultType_SetCAServerCOSManagerSetting.
        /// </summary>
        public static CDataStrucMain.PCMCIF_COSMANAGER_RESULT GetCOSManagerSetting(string pbxIP, int pcmcPort, string pcmcPassword, int cosNumber, int pbxType, int reqId)
        {
            // Only the hand-over is judged: CSTA_OK maps to PCMCIF_SUCCESS and every other code to
            // PCMCIF_FAILURE. pbxIP and pcmcPort go as request data, not through Connect as in
            // CALogin.
            return Request("GetCOSManagerSetting", reqId, pbxIP, pcmcPort, pcmcPassword, cosNumber, pbxType) == ErrorCode.CSTA_OK
                ? CDataStrucMain.PCMCIF_COSMANAGER_RESULT.PCMCIF_SUCCESS : CDataStrucMain.PCMCIF_COSMANAGER_RESULT.PCMCIF_FAILURE;
        }
        #endregion

        #region ICD groups
        /// <summary>
        /// The ICD group methods take no ascId. Where a group is involved, it is named by its dial
        /// number.
        /// </summary>
        public static ErrorCode GetAgentLoginStatus(string orgCallNumber, int reqId)
        {
            return Request("GetAgentLoginStatus", reqId, orgCallNumber);
        }

        public static ErrorCode ICDGroupLogin(string orgCallNumber, string icdGroupDialNumber, int reqId)
        {
            return Request("ICDGroupLogin", reqId, orgCallNumber, icdGroupDialNumber);
        }

        public static ErrorCode ICDGroupLogout(string orgCallNumber, string icdGroupDialNumber, int reqId)
        {
            return Request("ICDGroupLogout", reqId, orgCallNumber, icdGroupDialNumber);
        }

        public static ErrorCode GetCAEnabledICDGroupList(string orgCallNumber, int reqId)
        {
            return Request("GetCAEnabledICDGroupList", reqId, orgCallNumber);
        }

        public static ErrorCode StartMonitorICDGroup(string icdGroupDialNumber, int reqId)
        {
            return Request("StartMonitorICDGroup", reqId, icdGroupDialNumber);
        }

        public static ErrorCode StopMonitorICDGroup(string icdGroupDialNumber, int reqId)
        {
            return Request("StopMonitorICDGroup", reqId, icdGroupDialNumber);
        }

        public static ErrorCode ResetReportICDGroup(string icdGroupDialNumber, int reqId)
        {
            return Request("ResetReportICDGroup", reqId, icdGroupDialNumber);
        }

        /// <summary>
        /// SetWrapUp and CancelWrapUp send the same two numbers and differ only in the function
        /// name.
        /// </summary>
        public static ErrorCode SetWrapUp(string orgCallNumber, string icdGroupDialNumber, int reqId)
        {
            return Request("SetWrapUp", reqId, orgCallNumber, icdGroupDialNumber);
        }

        public static ErrorCode CancelWrapUp(string orgCallNumber, string icdGroupDialNumber, int reqId)
        {
            return Request("CancelWrapUp", reqId, orgCallNumber, icdGroupDialNumber);
        }
        #endregion

        #region Conference groups
        /// <summary>
        /// In the conference-group methods reqId comes first in the signature, but Request still
        /// gives it its own slot.
        /// </summary>
        public static ErrorCode StartConfGroupMonitorReq(int reqId, string deviceNumber)
        {
            return Request("StartConfGroupMonitorReq", reqId, deviceNumber);
        }

        public static ErrorCode StopConfGroupMonitorReq(int reqId, string deviceNumber)
        {
            return Request("StopConfGroupMonitorReq", reqId, deviceNumber);
        }

        public static ErrorCode GetConfGroupCallModeReq(int reqId)
        {
            return Request("GetConfGroupCallModeReq", reqId);
        }

        public static ErrorCode GetConfGroupReq(int reqId, int groupNo)
        {
            return Request("GetConfGroupReq", reqId, groupNo);
        }

        public static ErrorCode GetConfGroupMembersReq(int reqId, int groupNo)
        {
            return Request("GetConfGroupMembersReq", reqId, groupNo);
        }

        public static ErrorCode GetConfGroupAttendeesReq(int reqId, int groupNo)
        {
            return Request("GetConfGroupAttendeesReq", reqId, groupNo);
        }

        /// <summary>
        /// The list goes as one argument after lockDeviceNumber, and each entry's GroupType stays
        /// an enum because only top-level arguments are converted.
        /// </summary>
        public static ErrorCode SetConfGroupFunctionList(int reqId, string lockDeviceNumber, List<ConfGroupFunction> confGroupFuncList)
        {
            return Request("SetConfGroupFunctionList", reqId, lockDeviceNumber, confGroupFuncList);
        }

        /// <summary>
        /// Sent with request id 0, and the adapter's return is dropped, so this call by itself
        /// tells the caller nothing.
        /// </summary>
        public static void CancelSetConfGroupFunctionList()
        {
            Request("CancelSetConfGroupFunctionList", 0);
        }

        /// <summary>
        /// flowStatus is a plain int, and the call is named by groupNo together with callID.
        /// </summary>
        public static ErrorCode SetConfGroupFlowStatus(int reqId, int groupNo, string callID, int flowStatus)
        {
            return Request("SetConfGroupFlowStatus", reqId, groupNo, callID, flowStatus);
        }
        #endregion

        #region CA server data
        public static ErrorCode GetCAServerComContactList(int reqId, int ascId)
        {
            return Request("GetCAServerComContactList", reqId, ascId);
        }

        public static ErrorCode GetCAServerFunctionList(string orgCallNumber, int reqId, int ascId)
        {
            return Request("GetCAServerFunctionList", reqId, orgCallNumber, ascId);
        }

        /// <summary>
        /// The whole list goes as one argument. CAFunction holds no enums, so nothing inside it is
        /// converted.
        /// </summary>
        public static ErrorCode SetCAServerFunctionList(string extNumber, List<CAFunction> functionList, int reqId)
        {
            return Request("SetCAServerFunctionList", reqId, extNumber, functionList);
        }

        public static ErrorCode GetCAServerFunctionName(string extensionNo, int reqId, int ascId)
        {
            return Request("GetCAServerFunctionName", reqId, extensionNo, ascId);
        }

        public static ErrorCode SetCAServerFunctionName(string extensionNo, string functionName, int locationNo, int reqId)
        {
            return Request("SetCAServerFunctionName", reqId, extensionNo, functionName, locationNo);
        }

        public static ErrorCode GetCAServerDataRevision(string extension, int type, int reqId, int ascId)
        {
            return Request("GetCAServerDataRevision", reqId, extension, type, ascId);
        }

        public static ErrorCode GetCAServerSystemAlarm(int reqId, int ascId)
        {
            return Request("GetCAServerSystemAlarm", reqId, ascId);
        }

        public static ErrorCode GetCAServerVMInfo(int reqId, int ascId)
        {
            return Request("GetCAServerVMInfo", reqId, ascId);
        }

        public static ErrorCode GetCAServerDialModification(int reqId, int ascId)
        {
            return Request("GetCAServerDialModification", reqId, ascId);
        }

        /// <summary>
        /// extAreaType is an int sent between the number and ascId. The same result class is the
        /// object SetCAServerUserProfile sends back.
        /// </summary>
        public static ErrorCode GetCAServerUserProfile(string orgCallNumber, int extAreaType, int reqId, int ascId)
        {
            return Request("GetCAServerUserProfile", reqId, orgCallNumber, extAreaType, ascId);
        }

        public static ErrorCode SetCAServerUserProfile(string orgCallNumber, GetCAServerUserProfileResult userProfile, int reqId)
        {
            // The profile object goes whole and unconverted, with every bl flag as the caller left
            // it.
            return Request("SetCAServerUserProfile", reqId, orgCallNumber, userProfile);
        }

        public static ErrorCode GetCAServerNetworkDept(int reqId, int ascId)
        {
            return Request("GetCAServerNetworkDept", reqId, ascId);
        }

        public static ErrorCode GetCAServerScheduleList(string extNumber, int reqId, int ascId)
        {
            return Request("GetCAServerScheduleList", reqId, extNumber, ascId);
        }

        public static ErrorCode SetCAServerScheduleList(string extNumber, List<ServerScheduleList> scheduleList, bool blendFunctionName, string endFunctionName, int reqId)
        {
            // blendFunctionName and endFunctionName follow the list as two separate arguments, in
            // that order.
            return Request("SetCAServerScheduleList", reqId, extNumber, scheduleList, blendFunctionName, endFunctionName);
        }

        public static ErrorCode GetCAServerMissedCall(string devCallNumber, int reqId, int ascId)
        {
            return Request("GetCAServerMissedCall", reqId, devCallNumber, ascId);
        }

        public static ErrorCode CAServerMissedCallDelReq(int ascId)
        {
            // Besides request id 0, only ascId is sent; no device number goes with it.
            return Request("CAServerMissedCallDelReq", 0, ascId);
        }

        public static ErrorCode GetCAServerOtherCAServersInfo(int reqId, int ascId)
        {
            return Request("GetCAServerOtherCAServersInfo", reqId, ascId);
        }

        public static ErrorCode getCAServerLdapInfo(string extensionNo, int reqId, int ascId)
        {
            // Request sends the function name exactly as written, so these two LDAP requests reach
            // the adapter with a lower-case first letter.
            return Request("getCAServerLdapInfo", reqId, extensionNo, ascId);
        }

        public static ErrorCode setCAServerLdapInfoList(string extensionNo, List<LdapInfo> ldapInfoList, int reqId)
        {
            return Request("setCAServerLdapInfoList", reqId, extensionNo, ldapInfoList);
        }

        public static ErrorCode GetCAServerID(int reqId, int ascId)
        {
            return Request("GetCAServerID", reqId, ascId);
        }

        public static ErrorCode GetCAServerVersion(int reqId, int ascId)
        {
            return Request("GetCAServerVersion", reqId, ascId);
        }

        public static ErrorCode GetCAServerLicenseInfo(int reqId, int ascId)
        {
            return Request("GetCAServerLicenseInfo", reqId, ascId);
        }

        public static ErrorCode GetExchangeScheduleKeywordResult(string extensionNo, int reqId, int ascId)
        {
            return Request("GetExchangeScheduleKeywordResult", reqId, extensionNo, ascId);
        }

        public static ErrorCode SetExchangeScheduleKeyword(string extensionNo, List<SetExchangeScheduleKeyword> keywordList, int reqId)
        {
            // The keyword list goes whole. Each entry's length and Keyword are sent as the caller
            // set them, and nothing here keeps the two in step.
            return Request("SetExchangeScheduleKeyword", reqId, extensionNo, keywordList);
        }
        #endregion
    }
}
