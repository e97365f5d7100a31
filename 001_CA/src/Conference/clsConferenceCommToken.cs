/*
 * Holds one conference join message, converts it to and from a pipe-separated text line through
 * EncodeMessage, and can run a one-shot timer that raises OnTimeout. A sender fills the fields and
 * reads EncodeMessage. A receiver assigns the received line to EncodeMessage, which sets
 * MessageType, Result and the fields for that type. StartTimer arms the timer and StopTimer
 * disposes it. When the timer lapses, the elapsed handler stops it and fires OnTimeout.
 */
using System;

namespace CA.Conference
{
    public class clsConferenceCommToken
    {
        /// <summary>
        /// The numeric value is the first field of the encoded line, so renumbering members changes
        /// what peers decode.
        /// </summary>
        public enum CommunicationType
        {
            Unknown = 0,
            JoinRequest = 1,
            JoinResponse = 2          
        }

        /// <summary>
        /// Encoded as a number after an NG result in both message types.
        /// </summary>
        public enum ReasonTypeEnum
        {
            NoReason = 0,
            SameRequest = 1,
            MaximumConnectionReach = 2,
            InvalidMessageType = 3,
            UserLogout = 4,
            TimeOut = 5,
            JoinByPT = 6,
            NotAllowJoin = 7,
            InconsistentTiming = 8
        }

        public enum RequestorType
        {
            Unknown = 0,
            Initiator = 1,
            Member = 2
        }

        public enum ResultType
        {
            OK = 0,
            NG = 1,
            Length = 2
        }

        private void TriggerOnTimeout()
        {
            // Runs on a thread-pool thread, because the timer sets no SynchronizingObject, so
            // subscribers must handle their own threading.
            if (OnTimeout != null) OnTimeout(this, new EventArgs());
        }

        public RequestorType Requestor = RequestorType.Unknown;
        public string OwnExtension = string.Empty;
        public string TokenExtension = string.Empty;
        public string ClientIP = string.Empty;
        public int ClientPort = 0;
        public string TokenIP = string.Empty;
        public int TokenPort = 0;
        public CommunicationType MessageType = CommunicationType.Unknown;
        public ResultType Result = ResultType.OK;
        public ResultType ResponseType = ResultType.OK;
        public ReasonTypeEnum ReasonType = ReasonTypeEnum.NoReason;
        public int GroupID = 0;
        public string GroupName = string.Empty;
        public string MakeCallString = string.Empty;
        public bool IsReplied = false;
        public DataStructure.JoinInviteInfo RequestInfo = new DataStructure.JoinInviteInfo();
        public event EventHandler<EventArgs> OnTimeout = null;
        private System.Timers.Timer m_RequestJoinTimeoutTimer = null;
        private int m_TimeoutInterval = 0;
        public clsConferenceCommToken()
        {
        }

        public clsConferenceCommToken(clsConferenceCommToken Clone)
        {
            // Passing null leaves every field at its default.
            Copy(Clone);
        }

        public void Copy(clsConferenceCommToken Clone)
        {
            // Copy sets every public field except the OnTimeout event, and leaves the timer state
            // alone.
            if (Clone == null) return;
            Requestor = Clone.Requestor;
            OwnExtension = Clone.OwnExtension;
            TokenExtension = Clone.TokenExtension;
            ClientIP = Clone.ClientIP;
            ClientPort = Clone.ClientPort;
            TokenIP = Clone.TokenIP;
            TokenPort = Clone.TokenPort;
            MessageType = Clone.MessageType;
            Result = Clone.Result;
            ResponseType = Clone.ResponseType;
            ReasonType = Clone.ReasonType;
            GroupID = Clone.GroupID;
            GroupName = Clone.GroupName;
            MakeCallString = Clone.MakeCallString;
            IsReplied = Clone.IsReplied;
            // RequestInfo is filled through its own Copy; the reference from Clone is not
            // assigned.
            RequestInfo.Copy(Clone.RequestInfo);
        }

        private void RequestJoinTimeoutTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // StopTimer may already have cleared the field, so the handler checks for null before
            // stopping.
            if (m_RequestJoinTimeoutTimer != null)
            {
                m_RequestJoinTimeoutTimer.Stop();
            }
            TriggerOnTimeout();
        }

        public string EncodeMessage
        {
            get
            {
                string _RetVal = string.Empty;
                // For example, a JoinResponse with Result OK, MakeCallString "abc", OwnExtension
                // "101", GroupID 5 and GroupName "G" encodes as "2|0|abc|101|5|G". A JoinRequest
                // with Result NG and reason TimeOut encodes as "1|1|5". An Unknown type encodes as
                // "0" alone.
                _RetVal = Convert.ToInt32(MessageType).ToString();

                switch (MessageType)
                {
                    case CommunicationType.JoinRequest:
                        _RetVal = _RetVal + "|" + Convert.ToInt32(Result).ToString();
                        if (Result == ResultType.OK)
                        {
                        }
                        else
                        {
                            _RetVal = _RetVal + "|" + Convert.ToInt32(ReasonType).ToString();
                        }
                        break;

                    case CommunicationType.JoinResponse:
                        _RetVal = _RetVal + "|" + Convert.ToInt32(Result).ToString();
                        if (Result == ResultType.OK)
                        {
                            // The decoder splits on every '|', so these text values must not
                            // contain '|' or later fields shift position.
                            _RetVal = _RetVal + "|" + MakeCallString.Trim() + "|" + OwnExtension.Trim() + "|" + GroupID.ToString() + "|" + GroupName.Trim();
                        }
                        else
                        {
                            _RetVal = _RetVal + "|" + Convert.ToInt32(ReasonType).ToString();
                        }
                        break;
                }


                return _RetVal.Trim();
            }
            set
            {

                string _Value = value;
                System.Collections.Generic.List<string> _TmpExts = new System.Collections.Generic.List<string>();
                char[] _Parse = "|".ToCharArray();
                // Each piece is trimmed, so spaces around separators do not matter.
                string[] _TmpData = _Value.Split(_Parse);
                foreach (string _Tmp in _TmpData)
                {
                    _TmpExts.Add(_Tmp.Trim());
                }

                if (_TmpExts.Count == 0)
                {
                    MessageType = CommunicationType.Unknown;
                    Result = ResultType.NG;
                    return;
                }
                else
                {
                    try
                    {
                        // The cast does not check the range, so a value such as "7" gives an
                        // undefined type that matches no case below. That type is kept with
                        // nothing else changed.
                        MessageType = (CommunicationType)Convert.ToInt32(_TmpExts[0].Trim());

                        switch (MessageType)
                        {
                            case CommunicationType.JoinRequest:
                                // A JoinRequest with OK carries only two fields; any extra pieces
                                // are ignored.
                                Result = (ResultType)Convert.ToInt32(_TmpExts[1].Trim());
                                if (Result == ResultType.OK)
                                {
                                }
                                else
                                {
                                    ReasonType = (ReasonTypeEnum)Convert.ToInt32(_TmpExts[2].Trim());
                                }
                                break;

                            case CommunicationType.JoinResponse:
                                Result = (ResultType)Convert.ToInt32(_TmpExts[1].Trim());
                                if (Result == ResultType.OK)
                                {
                                    // Fields are assigned one by one. For "2|0|abc", Result and
                                    // MakeCallString are set before index 3 throws, and they keep
                                    // those values.
                                    MakeCallString = _TmpExts[2].Trim();
                                    OwnExtension = _TmpExts[3].Trim();
                                    GroupID = Convert.ToInt32(_TmpExts[4].Trim());
                                    GroupName = _TmpExts[5].Trim();
                                }
                                else
                                {
                                    ReasonType = (ReasonTypeEnum)Convert.ToInt32(_TmpExts[2].Trim());
                                }
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        // Missing pieces raise ArgumentOutOfRangeException and non-numeric pieces
                        // raise FormatException. Both end here, marking the message Unknown/NG.
                        MessageType = CommunicationType.Unknown;
                        Result = ResultType.NG;
                    }


                }
            }
        }

        public void StartTimer()
        {
            // Interval is in milliseconds: 60 s by default, and 65 s when this side is a Member.
            m_TimeoutInterval = 60000;

            if (Requestor == RequestorType.Member) m_TimeoutInterval = 65000;

            // The field is replaced without stopping any earlier timer, so call StopTimer before
            // starting again.
            m_RequestJoinTimeoutTimer = new System.Timers.Timer();
            m_RequestJoinTimeoutTimer.Elapsed += new System.Timers.ElapsedEventHandler(RequestJoinTimeoutTimer_Elapsed);
            m_RequestJoinTimeoutTimer.Interval = m_TimeoutInterval;
            // AutoReset false makes the timer fire at most once per StartTimer call.
            m_RequestJoinTimeoutTimer.AutoReset = false;
            m_RequestJoinTimeoutTimer.Start();
        }

        public void StopTimer()
        {
            if (m_RequestJoinTimeoutTimer != null)
            {
                m_RequestJoinTimeoutTimer.Stop();
                m_RequestJoinTimeoutTimer.Dispose();
                // Clearing the field lets a late Elapsed callback skip its Stop call.
                m_RequestJoinTimeoutTimer = null;
            }
        }


        public bool GenerateEncodeMessage()
        {
            // Returns false only when RequestInfo.GroupNo is 0. It builds no string and changes no
            // field.
            if (RequestInfo.GroupNo == 0) return false;

            return true;
        }
    }
}
