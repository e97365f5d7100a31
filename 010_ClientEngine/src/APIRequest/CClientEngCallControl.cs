/*
 * Forwards call-control requests to KXCstaAPILibrary and keeps the request-ID registry in step
 * with each outcome. Every public method follows the same order: register a function ID with
 * CRequestIdController, pass that ID with the caller's arguments to the matching library call,
 * write one log entry through CClientEngineLogFileController, then return true on
 * ErrorCode.Success. On any other error code the method removes the ID it just registered and
 * returns false. The only state is the pair of instance fields that each call overwrites.
 * CallBackInvoke also reads the PBX type to choose an extra argument.
 */
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using KXCstaAPI;
namespace ClientEngine.APIRequest
{
    /// <summary>
    /// Each method is a thin wrapper whose boolean result says only whether the library returned
    /// ErrorCode.Success for the submission. The class keeps no record of which calls are in
    /// progress; that bookkeeping lives in CRequestIdController.
    /// </summary>
    class CClientEngCallControl
    {
        /// <summary>
        /// Holds the function ID from the most recent RegisterFunctionID call in any method. It is
        /// reused later in that same call to submit the request, log it and, on failure, unregister
        /// it. Concurrent calls on one instance would write to this same field.
        /// </summary>
        private int m_FuncID;  
        /// <summary>
        /// Holds the error code from the most recent library call. Methods read it only within the
        /// call that set it, for logging and for the success test.
        /// </summary>
        private ErrorCode m_ERR; 

        /// <summary>
        /// Answer a call. 
        /// </summary>
        public bool AnswerCall(string orgCallNumber, string callID)
        {
            // The ID is registered before the library call because the library takes that ID as
            // its last argument. This overload also passes callID. Only AnswerCall,
            // ClearConnection, DialDigits, PrepareTransfer, HoldCall and PrepareConference
            // register with the call ID; every other method registers with the function kind
            // alone.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.AnswerCall, callID);

            // The registered ID goes with the request so that later traffic for this request can
            // be matched back to it through the registry.
            m_ERR = KXCstaAPILibrary.AnswerCall(orgCallNumber, callID, m_FuncID);

            // The log entry is written before the branch, so rejected requests are logged too,
            // with the ID they briefly held.
            CClientEngineLogFileController.APIRequestLog("AnswerCall", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            // ErrorCode.Success is the only value treated as success. Every other code, whatever
            // its meaning, takes the failure path.
            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                // Unregistering here stops the registry from holding an ID for a request the
                // library refused. Without this step, each failure would leave a stale entry
                // behind.
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Clear connection.
        /// </summary>	  	 
        public bool ClearConnection(string clrCallNumber, int clrDeviceID, string callID)
        {
            // Like AnswerCall, this registration carries callID, so the registry can tie the ID to
            // the call being cleared.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ClearConnection, callID);

            m_ERR = KXCstaAPILibrary.ClearConnection(clrCallNumber, clrDeviceID, callID, m_FuncID);

            // The integer device ID is converted to text because the log helper is given string
            // values. The same is done later for ParkCall, ParkRetrieve, TollChange and the other
            // integer or boolean arguments.
            CClientEngineLogFileController.APIRequestLog("ClearConnection", m_FuncID.ToString(), m_ERR.ToString(), clrCallNumber, clrDeviceID.ToString(), callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }



        /// <summary>
        /// The digits in dialNumber are passed to the library unchanged. Any checks on them are
        /// left to the library, which reports them through its error code.
        /// </summary>
        public bool DialDigits(string orgCallNumber, string callID, string dialNumber)
        {
            // The function kind is named DialDigit, singular, while the method and the library
            // call are DialDigits; the registry receives the kind exactly as written here.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DialDigit, callID);

            m_ERR = KXCstaAPILibrary.DialDigits(orgCallNumber, callID, dialNumber, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("DialDigits", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID, dialNumber);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }




        public bool CallWating(string orgCallNumber, string callID)
        {
            // The registration omits callID even though the method takes one. The call ID
            // therefore reaches only the library and the log, not the registry.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallWaiting);

            m_ERR = KXCstaAPILibrary.CallWaiting(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("CallWating", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Uses the same two arguments and the same register, submit, log, check order as
        /// CallWating. The only differences are the function kind and the library call.
        /// </summary>
        public bool DNDOverride(string orgCallNumber, string callID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DNDOverride);

            m_ERR = KXCstaAPILibrary.DNDOverride(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("DNDOverride", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Has the same shape as DNDOverride. A false result means the ID was already removed, so
        /// the caller has no registry entry to clean up.
        /// </summary>
        public bool CallBack(string orgCallNumber, string callID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallBack);

            m_ERR = KXCstaAPILibrary.CallBack(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("CallBack", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// The function kind is registered without the call ID. The originating number and call ID
        /// go to the library and the log in the order received.
        /// </summary>
        public bool LeaveMessageWaiting(string orgCallNumber, string callID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.LeaveMessageWaiting);

            m_ERR = KXCstaAPILibrary.LeaveMessageWaiting(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("LeaveMessageWaiting", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        public bool CallPickup(string pickedUpCallNo, string callID, string requestingCallNo)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallPickup);

            // Arguments are forwarded in order: the number of the call being picked up, its call
            // ID, then the number of the requesting device.
            m_ERR = KXCstaAPILibrary.CallPickup(pickedUpCallNo, callID, requestingCallNo, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("CallPickup", m_FuncID.ToString(), m_ERR.ToString(), pickedUpCallNo, callID, requestingCallNo);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Unlike most methods, this one takes no call ID. It takes a device number and an integer
        /// asscID, which is passed straight to the library.
        /// </summary>
        public bool GetCallInfo(string devCallNumber, int asscID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.GetCallInfo);

            // In this library call the function ID comes before asscID. In the other calls the
            // function ID is the last argument, so the order matters if the signature changes.
            m_ERR = KXCstaAPILibrary.GetCallInfo(devCallNumber, m_FuncID, asscID);

            // Only the device number is logged here; asscID appears in neither the log entry nor
            // the registration.
            CClientEngineLogFileController.APIRequestLog("GetCallInfo", m_FuncID.ToString(), m_ERR.ToString(), devCallNumber);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        public bool PrepareTransfer(string existingCallNo, string callID, string devCallNumber)
        {
            // Registers with callID, as AnswerCall and HoldCall do. The existing call number and
            // ID, plus the consulted device number, then go to the library.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.PrepareTransfer, callID);

            m_ERR = KXCstaAPILibrary.PrepareTransfer(existingCallNo, callID, devCallNumber, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("PrepareTransfer", m_FuncID.ToString(), m_ERR.ToString(), existingCallNo, callID, devCallNumber);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// Takes two number and call-ID pairs, one for the held call and one for the active call,
        /// and forwards them in that order. TransferCall and SplitCall use the same four-argument
        /// shape.
        /// </summary>
        public bool ConferenceCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ConferenceCall);

            m_ERR = KXCstaAPILibrary.ConferenceCall(heldCallNo, heldCallID, activeCallNo, activeCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("ConferenceCall", m_FuncID.ToString(), m_ERR.ToString(), heldCallNo, heldCallID, activeCallNo, activeCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// parkToDeviceNo is an integer, passed to the library as-is and converted to a string only
        /// for the log.
        /// </summary>
        public bool ParkCall(string parkingCallNo, string parkingCallID, int parkToDeviceNo)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ParkCall);

            m_ERR = KXCstaAPILibrary.ParkCall(parkingCallNo, parkingCallID, parkToDeviceNo, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("ParkCall", m_FuncID.ToString(), m_ERR.ToString(), parkingCallNo, parkingCallID, parkToDeviceNo.ToString());

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Passes four values to the library in this order: existing call number, call ID,
        /// consulted device number and MailBoxNo. The log records the same four values in the same
        /// order.
        /// </summary>
        public bool TransferToVM(string existingCallNo, string callID, string consultedDevCallNo, string MailBoxNo)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TransferToVM);

            m_ERR = KXCstaAPILibrary.TransferToVM(existingCallNo, callID, consultedDevCallNo, MailBoxNo, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("TransferToVM", m_FuncID.ToString(), m_ERR.ToString(), existingCallNo, callID, consultedDevCallNo, MailBoxNo);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// Forwards the connection number, call ID and vmGroupExtNo unchanged. Success or failure
        /// is decided only by the returned error code.
        /// </summary>
        public bool TwoWayRec(string connectionCallNo, string callID, string vmGroupExtNo)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TwoWayRec);

            m_ERR = KXCstaAPILibrary.TwoWayRec(connectionCallNo, callID, vmGroupExtNo, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("TwoWayRec", m_FuncID.ToString(), m_ERR.ToString(), connectionCallNo, callID, vmGroupExtNo);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }




        /// <summary>
        /// The smallest form of the pattern: two arguments, registration without the call ID, and
        /// the usual cleanup on failure.
        /// </summary>
        public bool SendFlash(string connectionCallNo, string callID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.SendFlash);

            m_ERR = KXCstaAPILibrary.SendFlash(connectionCallNo, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("SendFlash", m_FuncID.ToString(), m_ERR.ToString(), connectionCallNo, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Has the same argument order as ConferenceCall, with the held pair before the active
        /// pair. Swapping the pairs would send different values to the library.
        /// </summary>
        public bool TransferCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TransferCall);

            m_ERR = KXCstaAPILibrary.TransferCall(heldCallNo, heldCallID, activeCallNo, activeCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("TransferCall", m_FuncID.ToString(), m_ERR.ToString(), heldCallNo, heldCallID, activeCallNo, activeCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        /// <summary>
        /// Hold Call.
        /// </summary>		
        public bool HoldCall(string orgCallNumber, string callID)
        {
            // Registers with callID, so the registry entry for a hold request is linked to the
            // call being held.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.HoldCall, callID);

            m_ERR = KXCstaAPILibrary.HoldCall(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("HoldCall", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }



        public bool PrepareConference(string existingCallNo, string callID, string consultedDevCallNo)
        {
            // Registers with callID, like PrepareTransfer. The two methods differ only in the
            // function kind and the library call.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.PrepareConference, callID);

            m_ERR = KXCstaAPILibrary.PrepareConference(existingCallNo, callID, consultedDevCallNo, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("PrepareConference", m_FuncID.ToString(), m_ERR.ToString(), existingCallNo, callID, consultedDevCallNo);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Uses the held and active pairs in the same order as TransferCall and ConferenceCall, and
        /// registers without a call ID.
        /// </summary>
        public bool SplitCall(string heldCallNo, string heldCallID, string activeCallNo, string activeCallID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.SplitCall);

            m_ERR = KXCstaAPILibrary.SplitCall(heldCallNo, heldCallID, activeCallNo, activeCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("SplitCall", m_FuncID.ToString(), m_ERR.ToString(), heldCallNo, heldCallID, activeCallNo, activeCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// Takes one call number and call ID pair. The registry entry is keyed only by the function
        /// kind.
        /// </summary>
        public bool RetrieveCall(string retrieveCallNo, string retrieveCallID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.RetrieveCall);

            m_ERR = KXCstaAPILibrary.RetrieveCall(retrieveCallNo, retrieveCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("RetrieveCall", m_FuncID.ToString(), m_ERR.ToString(), retrieveCallNo, retrieveCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }


        /// <summary>
        /// The first argument is an integer device number here, where CallPickup takes a string
        /// call number. It is converted to text only for the log.
        /// </summary>
        public bool ParkRetrieve(int pickedUpDevNo, string pickedUpCallID, string requestingCallNo)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ParkRetrieve);

            m_ERR = KXCstaAPILibrary.ParkRetrieve(pickedUpDevNo, pickedUpCallID, requestingCallNo, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("ParkRetrieve", m_FuncID.ToString(), m_ERR.ToString(), pickedUpDevNo.ToString(), pickedUpCallID, requestingCallNo);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        //............ Door Open
        public bool DoorOpen(string orgCallNumber, string callID)
        {
            // Has the usual two-argument form. A false result means the library rejected the
            // request and its function ID has already been unregistered.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DoorOpen);

            m_ERR = KXCstaAPILibrary.DoorOpen(orgCallNumber, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("DoorOpen", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }




        //............ Toll change
        public bool TollChange(string orgCallNumber, string callID, int tolLevel)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TollChange);

            m_ERR = KXCstaAPILibrary.TollChange(orgCallNumber, callID, tolLevel, m_FuncID);

            // tolLevel is sent to the library as an integer and logged as text. This method does
            // no range check on it.
            CClientEngineLogFileController.APIRequestLog("TollChange", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, callID, tolLevel.ToString());

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }



        //............ Delete Message Waiting
        public bool DeleteMessageWaiting(string orgCallNumber, string targetCallNumber)
        {
            // Takes a target call number in place of a call ID, and logs the originating and
            // target numbers in that order.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.DeleteMessageWaiting);

            m_ERR = KXCstaAPILibrary.DeleteMessageWaiting(orgCallNumber, targetCallNumber, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("DeleteMessageWaiting", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, targetCallNumber);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        // CUCM
        public bool RedirectCall(string divertedCallNo, string destinationNumber, bool flg, string callID)
        {
            // The boolean flg sits between the destination number and the call ID in both the
            // library call and the log, so the argument order must stay matched to the library
            // signature.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.RedirectCall);

            m_ERR = KXCstaAPILibrary.RedirectCall(divertedCallNo, destinationNumber, flg, callID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("RedirectCall", m_FuncID.ToString(), m_ERR.ToString(), divertedCallNo, destinationNumber, flg.ToString(), callID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }

        }
        /// <summary>
        /// Shares its four-argument shape (originating number, flag, target number, failedCallID)
        /// with BusyOverride and TakeOver. Only the function kind and the library call differ.
        /// </summary>
        public bool ListenIn(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ListenIn);

            m_ERR = KXCstaAPILibrary.ListenIn(orgCallNumber, flg, targetCallNumber, failedCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("ListenIn", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, flg.ToString(), targetCallNumber, failedCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }

        }

        // CUCM
        public bool BusyOverride(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            // Uses the same argument order as ListenIn. The flag is logged as the text of the
            // boolean value.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.BusyOverride);

            m_ERR = KXCstaAPILibrary.BusyOverride(orgCallNumber, flg, targetCallNumber, failedCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("BusyOverride", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, flg.ToString(), targetCallNumber, failedCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        // CUCM
        public bool TakeOver(string orgCallNumber, bool flg, string targetCallNumber, string failedCallID)
        {
            // Uses the same argument order as ListenIn and BusyOverride. Failure removes the
            // registered ID before returning false.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.TakeOver);

            m_ERR = KXCstaAPILibrary.TakeOver(orgCallNumber, flg, targetCallNumber, failedCallID, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("TakeOver", m_FuncID.ToString(), m_ERR.ToString(), orgCallNumber, flg.ToString(), targetCallNumber, failedCallID);

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

        // CUCM
        public bool CallBackInvoke(string reqDev, string trDev, int cbid)
        {
            // Registration happens before the PBX type is read, so the ID exists even while the
            // extra argument is still being chosen.
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.CallBackInvoke);
            // Starts at 4. This value is kept for every PBX type the condition below does not
            // list.
            int extensionCallingNoLengthAPI = 4;

            // Reads the PBX type from the shared segment information when the call is made, so it
            // reflects whatever value that structure holds at that moment.
            CDataStrucMain.PBXType pbxType = CDataStrucPBXEvent.SegmentInformation.PBX_Type;
            
            // Exactly four types switch the value: CUCM7, CUCM8, CUCM9 and NSV6000. For example,
            // if PBX_Type is CUCM8, the value becomes 8; for any type outside these four, it stays
            // 4.
            if ((pbxType == CDataStrucMain.PBXType.CUCM7) || 
                (pbxType == CDataStrucMain.PBXType.CUCM8) || 
                (pbxType == CDataStrucMain.PBXType.CUCM9) ||
                (pbxType == CDataStrucMain.PBXType.NSV6000 ))
            {
                extensionCallingNoLengthAPI = 8;
            }

            // The chosen length is the last argument, after the function ID. No other method in
            // this class passes an argument after the function ID.
            m_ERR = KXCstaAPILibrary.CallBackInvoke(reqDev, trDev, cbid, m_FuncID, extensionCallingNoLengthAPI);

            // The log records the requesting device, the target device and cbid, but not the
            // chosen length. The length has to be worked out from the PBX type in effect at the
            // time.
            CClientEngineLogFileController.APIRequestLog("CallBackInvoke", m_FuncID.ToString(), m_ERR.ToString(), reqDev, trDev, cbid.ToString());

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }

        }
        public bool ButtonPress(string buttonPressExtNo, int button)
        {
            m_FuncID = CRequestIdController.RegisterFunctionID(CDataStrucMain.APIFunctonList.ButtonPress);
            
            // The button is passed to the library as an integer, with no check here. Whether a
            // given value is accepted shows only in the returned error code.
            m_ERR = KXCstaAPILibrary.ButtonPress(buttonPressExtNo, button, m_FuncID);

            CClientEngineLogFileController.APIRequestLog("ButtonPress", m_FuncID.ToString(), m_ERR.ToString(), buttonPressExtNo, button.ToString());

            if (m_ERR == ErrorCode.Success)
            {
                return true;
            }
            else
            {
                CRequestIdController.RemoveFunctionID(m_FuncID);
                return false;
            }
        }

    }
}
