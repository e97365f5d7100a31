/*
 * Runs the client engine end to end: each test starts a phone-system process and one or two
 * EngineClient processes, logs them in as extensions, then issues engine requests and checks the
 * JSON answers the result and event delegates report. Call sends a request and reports whether it
 * was accepted, Invoke returns the request's own return value, and CallJson passes structured
 * arguments. Next reads the next answer of a given delegate name, so every test reads answers in
 * the order the engine should produce them on that client. pbx.Command lets the test act as the
 * switch or a far party (answer, hang up, drop a link). The using blocks dispose the clients
 * before the phone system.
 */
using System;
using System.Linq;
using ClientEngine.DataStructure;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// The engine's jobs end to end: CClientEngineClientIF → KXCstaAPI → the adapter → the stand-in phone system started
/// by each test (stubs/PhoneSystem, data from its phonesystem.txt), and the answers back through the delegates.
/// </summary>
public class EngineTests
{
    [Fact]
    public void LoginIsRefusedForAWrongPasswordAndAcceptedForTheRightOne()
    {
        // The same client tries the wrong password first, so the test also shows that a refused
        // login leaves the client able to log in again.
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        {
            // enumLoginResult carries the outcome as its enum name; "9999" is not 101's password
            // and "1234" is.
            Assert.Equal("PasswordError", (string)a.Login(pbx, "101", "9999")["enumLoginResult"]);
            Assert.Equal("PBXConnected", (string)a.Login(pbx, "101", "1234")["enumLoginResult"]);
        }
    }

    [Fact]
    public void EachListKindIsAcquired()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        {
            a.Login(pbx, "101", "1234");
            var lists = new object[][]
            {
                // request, its arguments (-1: every group, as 001 asks), the delegate setter, the list, the entries in phonesystem.txt
                new object[] { "GetFeatureList", new object[0], "GetFeatureList_Result", "listFeatureList", 3 },
                new object[] { "GetTrunkGroupList", new object[0], "GetTrunkGroupList_Result", "listTrunkGroupList", 1 },
                new object[] { "GetTrunkGroupMember", new object[] { -1 }, "GetTrunkGroupMember_Result", "listTrunkGroupMember", 2 },
                new object[] { "GetExtensionGropList", new object[0], "GetExtensionGroupList_Result", "listExtensionGroupList", 2 },
                new object[] { "GetExtensionGroupMember", new object[] { -1 }, "GetExtensionGroupMember_Result", "listExtensionGroupMemberList", 5 },
                new object[] { "GetIncomingGroupList", new object[0], "GetIncomingGroupList_Result", "listIncomingGroupList", 1 },
                new object[] { "GetIncomingGroupMember", new object[] { 18087936 }, "GetIncomingGroupMember_Result", "listIncomingGroupMember", 2 },
                new object[] { "GetVMGroupList", new object[0], "GetVMGroupList_Result", "listVMGroupList", 1 },
                new object[] { "GetVMGroupMember", new object[] { "500" }, "GetVMGroupMember_Result", "listVMGroupMember", 1 },
                new object[] { "GetUMGroupList", new object[0], "GetUMGroupList_Result", "listUMGroupList", 1 },
                new object[] { "GetUMGroupMember", new object[] { "510" }, "GetUMGroupMember_Result", "listUMGroupMember", 1 },
                new object[] { "GetBroadcastGroupList", new object[0], "GetBroadcastGroupList_Result", "listBroadcastGroupList", 1 },
                new object[] { "GetBroadcastGroupMember", new object[] { 1 }, "GetBroadcastGroupMember_Result", "listBroadcastGroupMember", 3 },
                new object[] { "GetDoorPhoneList", new object[0], "GetDoorphoneList_Result", "listDoorphoneList", 1 },
                new object[] { "GetExternalSensorList", new object[0], "GetExternalSensorList_Result", "listExternalSensorList", 1 },
                new object[] { "GetSVMList", new object[0], "GetSVMList_Result", "listSVMList", 1 },
                new object[] { "GetPagingGroup", new object[0], "GetPagingGroup_Result", "listPagingGroup", 1 },
                new object[] { "GetExternalPager", new object[0], "GetExternalPager_Result", "listPagingGroup", 1 },
                new object[] { "GetParkDevice", new object[0], "GetParkDevice_Result", "listParkDevice", 2 },
                new object[] { "GetSystemSpeedDial", new object[] { 0, 10 }, "GetSystemSpeedDial_Result", "listSystemSpeedDial", 2 },
                new object[] { "GetMessageWaiting", new object[] { "101" }, "GetMessageWaiting_Result", "listMessageWaiting", 0 },
                new object[] { "GetSystemDataInfoCOSSetting", new object[] { 0 }, "GetCOSSettingList_Result", "cosSettingList", 2 },
                new object[] { "GetSystemDataInfoCentralizedVM", new object[] { 0 }, "GetCentralizedVMList_Result", "centralizedVMList", 1 },
                new object[] { "GetConfGroupMemberList", new object[] { 1 }, "GetConfGroupMemberList_Result", "ConfGroupMemberList", 2 },
                new object[] { "GetCAServerComContactList", new object[0], "GetCAServerComContactList_Result", "dtTable", 6 },
                new object[] { "GetCAServerFunctionName", new object[] { "101" }, "GetCAServerFunctionName_Result", "functionNameList", 2 },
                new object[] { "GetCAServerNetworkDepartment", new object[0], "GetCAServerNetworkDepartment_Result", "serverDepartmentList", 1 },
            };
            // Each row is one round trip. The request must be accepted, the row's result delegate
            // must answer, the named list must be a JSON array, and its length must equal the
            // expected count. GetMessageWaiting expects 0, so its list must still arrive as an
            // empty array: a missing or null list fails the JArray check before the count is
            // compared.
            foreach (object[] list in lists)
            {
                // The request name is the failure message, so a failing row names itself.
                Assert.True(a.Call((string)list[0], (object[])list[1]), (string)list[0]);
                JObject answer = a.Next((string)list[2]);
                // The whole answer goes into the message so a wrong field name or list type can be
                // seen directly.
                Assert.True(answer[(string)list[3]] is JArray, list[0] + ": " + answer);
                Assert.Equal((int)list[4], ((JArray)answer[(string)list[3]]).Count);
            }
        }
    }

    [Fact]
    public void CallBetweenTwoExtensionsIsAnsweredHeldRetrievedTransferredAndCleared()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        using (var b = EngineClient.Start("b"))
        {
            a.Login(pbx, "101", "1234");
            b.Login(pbx, "102", "1234");

            // Extension 101 calls 102; the two trailing arguments are passed empty.
            Assert.True(a.Call("MakeCall", "101", "102", "", ""));
            // The CallID from the result identifies the call in every later request and event
            // check of this test.
            string call = (string)a.Next("MakeCall_Result")["CallID"];
            Assert.Equal("102", (string)a.Next("CallStatusOriginatedEvent")["calledDevice"]);
            // The caller sees the call as originated and the called side sees it delivered, and
            // the ring event must carry the caller's CallID.
            Assert.Equal("102", (string)b.Next("CallStatusDeliveredEvent")["alertingDevice"]);
            Assert.Equal(call, (string)b.Next("RingStatusEvent_Event")["callID"]);

            Assert.True(b.Call("AnswerCall", "102", call));
            Assert.Equal("RequestComplete", (string)b.Next("AnswerCall_Result")["reqResult"]);
            // Both clients get an Established event naming 102 as the answering device; each
            // client's answers are read from its own queue.
            foreach (var side in new[] { a, b })
                Assert.Equal("102", (string)side.Next("CallStatusEstablishedEvent")["answeringDevice"]);

            Assert.True(a.Call("HoldCall", "101", call));
            Assert.Equal("RequestComplete", (string)a.Next("HoldCall_Result")["reqResult"]);
            foreach (var side in new[] { a, b })
                Assert.Equal(call, (string)side.Next("CallStatusHeldEvent")["heldConnectionCallID"]);

            Assert.True(a.Call("RetrieveCall", "101", call));
            Assert.Equal("RequestComplete", (string)a.Next("RetrieveCall_Result")["reqResult"]);
            foreach (var side in new[] { a, b })
                Assert.Equal("101", (string)side.Next("CallStatusRetrievedEvent")["retrievingDevice"]);

            // 101 consults a far number, which answers (the test plays it), and transfers 102 to it.
            Assert.True(a.Call("PrepareTransfer", "101", call, "0311"));
            // The consultation call to 0311 gets its own CallID, distinct from the held call;
            // TransferCall later needs both IDs.
            string consult = (string)a.Next("PrepareTransfer_Result")["CallID"];
            Assert.NotEqual(call, consult);
            // 102's side reports its call as held for the consultation, not as an ordinary hold.
            Assert.Equal("ConsultationHold", (string)b.Next("CallStatusHeldEvent")["enumHoldType"]);
            // The phone system answers 0311 as the far party, which gives client a the Established
            // event read next.
            pbx.Command("answer 0311");
            Assert.Equal("0311", (string)a.Next("CallStatusEstablishedEvent")["answeringDevice"]);
            // 101 joins the held call and the consultation call, so 102 and 0311 are connected to
            // each other.
            Assert.True(a.Call("TransferCall", "101", call, "101", consult));
            Assert.Equal("RequestComplete", (string)a.Next("TransferCall_Result")["reqResult"]);
            foreach (var side in new[] { a, b })
                Assert.Equal("0311", (string)side.Next("CallStatusTransferredEvent")["transferToDevice"]);
            // After the transfer 101 leaves, and its own connection is cleared with 101 as the
            // releasing device.
            Assert.Equal("101", (string)a.Next("CallStatusConnectionClearedEvent")["releasingDevice"]);

            // Hanging up 0311 clears the transferred call. 102's client must first see 0311
            // released and then its own connection cleared, in that order.
            pbx.Command("hangup 0311");
            Assert.Equal("0311", (string)b.Next("CallStatusConnectionClearedEvent")["releasingDevice"]);
            Assert.Equal("102", (string)b.Next("CallStatusConnectionClearedEvent")["releasingDevice"]);
        }
    }

    [Fact]
    public void LineStateOfACalledExtensionIsReportedWithItsNumber()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        {
            a.Login(pbx, "101", "1234");
            Assert.True(a.Call("MakeCall", "101", "102", "", ""));
            // Line status events can arrive several times as the call sets up, so the loop skips
            // them until one lists 102 as Ringing.
            JObject status;
            do
                status = a.Next("DeviceLineStatusEvent_Event");
            while (!status["listLineStatusEvent"].Any(m => (string)m["extNumber"] == "102" && (string)m["lineStatusInfo"] == "Ringing"));
        }
    }

    [Fact]
    public void ConferenceGroupCallRingsTheMembersSetAndFollowsTheirFlowUntilTheLastLeaves()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        using (var b = EngineClient.Start("b"))
        {
            a.Login(pbx, "101", "1234");
            b.Login(pbx, "102", "1234");
            // The conference monitor is started and confirmed before any group request or group
            // call.
            Assert.True(a.Call("StartConfGroupMonitor", "101"));
            Assert.Equal("RequestComplete", (string)a.Next("StartConfGroupMonitor_Result")["reqResult"]);
            // -1 asks for every conference group; the phone system has two.
            Assert.True(a.Call("GetConfGroupList", -1));
            Assert.Equal(2, ((JArray)a.Next("GetConfGroupList_Result")["ConfGroupList"]).Count);

            // The room's members as Conference Management sends them: the group's own entry, then each member.
            Assert.True(a.CallJson("SetConfGroupFunctionList", "101", new object[]
            {
                new { GroupType = "Conference", GroupNo = 1, LocationNo = -1 },
                new { GroupType = "Conference", GroupNo = 1, LocationNo = 0, DialingNumber = "102" },
            }));
            // The function list just set gives group 1 its member 102, which the group call below
            // must ring.
            Assert.Equal("RequestComplete", (string)a.Next("SetConfGroupFunctionList_Result")["reqResult"]);
            Assert.True(a.Call("GetFeatureList"));
            // The feature entry numbered 74 provides the dial digits for the group call; Single
            // fails if there is no such entry or more than one.
            string feature = (string)a.Next("GetFeatureList_Result")["listFeatureList"].Single(f => (int)f["featureNo"] == 74)["featureDigits"];

            // The number dialled is the feature digits, then the group number "1", then "1234#";
            // with digits D, for example, the string is D + "11234#".
            Assert.True(a.Call("MakeCall", "101", feature + "1" + "1234#", "", ""));
            string own = (string)a.Next("MakeCall_Result")["CallID"];
            // Group 1's status event turns to Conference as soon as the group call starts.
            JObject status = a.Next("ConfGroupStatusEvent_Event");
            Assert.Equal(1, (int)status["GroupNo"]);
            Assert.Equal("Conference", (string)status["Status"]);
            Assert.Equal(1, (int)a.Next("CallStatusServiceInitiatedEvent")["confGroupNo"]);
            JObject originated = a.Next("CallStatusOriginatedEvent");
            Assert.Equal("102", (string)originated["calledDevice"]);
            Assert.Equal(1, (int)originated["confGroupNo"]);
            // The outgoing leg to 102 is reported on the caller's own call: originConCallID equals
            // the MakeCall CallID, so that ID is the leg later answered, held and cleared.
            string leg = (string)originated["originConCallID"];
            Assert.Equal(own, leg);
            Assert.Equal(1, (int)b.Next("CallStatusDeliveredEvent")["confGroupNo"]);
            // Asking for group 1 alone lists the caller 101 as the first entry.
            Assert.True(a.Call("GetConfGroupList", 1));
            Assert.Equal("101", (string)a.Next("GetConfGroupList_Result")["ConfGroupList"][0]["DialingNumber"]);

            Assert.True(b.Call("AnswerCall", "102", leg));
            Assert.Equal(1, (int)a.Next("CallStatusEstablishedEvent")["confGroupNo"]);

            // Setting the flow status of the leg to HOLD_CFSTUS is confirmed. It is reported as a
            // flow event for device 102, and the attendee list then holds exactly one attendee
            // with that status.
            Assert.True(a.Call("SetConfGroupFlowStatus", 1, leg, CDataStrucMain.ConfFlowStatus.HOLD_CFSTUS));
            Assert.Equal("RequestComplete", (string)a.Next("SetConfGroupFlowStatus_Result")["reqResult"]);
            JObject flow = a.Next("ConfGroupFlowStatusEvent_Event");
            Assert.Equal("102", (string)flow["deviceNumber"]);
            Assert.Equal("HOLD_CFSTUS", (string)flow["flowStatus"]);
            Assert.True(a.Call("GetConfGroupAttendeeList", 1));
            Assert.Equal("HOLD_CFSTUS", (string)a.Next("GetConfGroupAttendeeList_Result")["ConfGroupAttendeeList"].Single()["confFlowStatus"]);

            // The member is disconnected: no call of the conference is left, and the group is idle again.
            Assert.True(a.Call("ClearConnection", "101", 0, leg));
            Assert.Equal("101", (string)b.Next("CallStatusConnectionClearedEvent")["releasingDevice"]);
            Assert.Equal("Idle", (string)a.Next("ConfGroupStatusEvent_Event")["Status"]);
        }
    }

    [Fact]
    public void AbsentMessageIsSetAndReadBack()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        {
            a.Login(pbx, "101", "1234");
            // Invoke returns the request's return value, which must be positive. The arguments are
            // the extension, the character type, the text and 0.
            Assert.True((int)a.Invoke("SetAbsentMessage", "101", CDataStrucMain.CharacterType.Ascii, "Back at 3", 0) > 0);
            Assert.Equal("RequestComplete", (string)a.Next("SetAbsentMessage_Result")["reqResult"]);
            Assert.True(a.Call("GetAbsentMessage", "101"));
            // The text read back must equal the text set, so it passes through unchanged in ASCII.
            Assert.Equal("Back at 3", (string)a.Next("GetAbsentMessage_Result")["absentMessage"]);
        }
    }

    [Fact]
    public void IcdGroupLoginIsAcceptedForAMemberOnly()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        {
            a.Login(pbx, "101", "1234");
            // 101 logs in to ICD group 601. The request result and a separate agent login status
            // event both arrive.
            Assert.True(a.Call("ICDGroupLogin", "101", "601"));
            Assert.Equal("RequestComplete", (string)a.Next("ICDGroupLogin_Result")["reqResult"]);
            Assert.Equal("Login", (string)a.Next("AgentLoginStatusEvent_Result")["status"]);
            Assert.True(a.Call("GetAgentLoginStatus", "101"));
            JObject status = a.Next("GetAgentLoginStatus_Result");
            // The status list's first entry is group 601 with Login, so the login is kept after
            // the request completes.
            Assert.Equal("601", (string)status["listAgentLoginStatus"][0]["icdGroupDialNumber"]);
            Assert.Equal("Login", (string)status["listAgentLoginStatus"][0]["status"]);

            // 103 is not a member of 601, so the same request fails.
            Assert.True(a.Call("ICDGroupLogin", "103", "601"));
            Assert.Equal("RequestFail", (string)a.Next("ICDGroupLogin_Result")["reqResult"]);
        }
    }

    [Fact]
    public void ChatDataIsRelayedToTheOtherExtension()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        using (var b = EngineClient.Start("b"))
        {
            a.Login(pbx, "101", "1234");
            b.Login(pbx, "102", "1234");
            // The byte 250 lies above 127, so the round trip shows that bytes outside the ASCII
            // range survive.
            byte[] data = { 1, 2, 3, 250 };
            // The byte count is passed separately from the array and here equals its length.
            Assert.True(a.Call("SendChatDataReq", "101", "102", 1, data.Length, data));
            Assert.Equal("RequestComplete", (string)a.Next("SendChatDataReqResult_Result")["reqResult"]);
            JObject relayed = b.Next("SendChatDataReqEvent_Event");
            Assert.Equal("101", (string)relayed["srcExtNumber"]);
            // In the JSON the relayed data arrives as a Base64 string; decoding it must give back
            // the exact bytes sent.
            Assert.Equal(data, Convert.FromBase64String((string)relayed["data"]));
        }
    }

    [Fact]
    public void LostLinkIsReportedToItsClientAndAsLogoutToTheOthers()
    {
        using (var pbx = new PhoneSystemProcess())
        using (var a = EngineClient.Start("a"))
        using (var b = EngineClient.Start("b"))
        {
            a.Login(pbx, "101", "1234");
            b.Login(pbx, "102", "1234");
            // The phone system drops 101's link. 101's client is told the link was aborted, and
            // the other client learns it as a CA logout of 101.
            pbx.Command("drop 101");
            Assert.Equal("Abort", (string)a.Next("LANDisconnectedEvent_Result")["abortType"]);
            JObject state;
            // 102 may get other login-state events first, so the loop reads until the one for 101
            // with logout.
            do
                state = b.Next("CALoginStateEvent_Event");
            while ((string)state["extensionNo"] != "101" || (string)state["caType"] != "logout");
        }
    }
}
