/*
 * Caches presence for own-server extensions in five dictionaries: line status, absent message, CA
 * login status, forward/DND text and agent login state. Each dictionary is locked on itself while
 * it is read or written. Each kind of data has a bulk setter taking a whole list and a
 * single-extension setter, and every single setter except the CA login one returns a bool. Line
 * status updates pass through CanChangePhoneStatus, which in supervisor mode consults the agent
 * login state, so the outcome can depend on what SetLoginLogoutStatus has loaded. Getters return a
 * default for an unknown extension.
 */
using System;
using System.Collections.Generic;
using ClientEngine.DataStructure;
using CA.NetworkDataStorage;
using CA.Main;
using GlobalData;
using LoggerIF;

namespace CA.Common
{
    /// <summary>
    /// Shared through the lazily created m_singleton, so every caller sees the same caches.
    /// </summary>
    class ContactStatusCtrl
    {
        private static ContactStatusCtrl m_this = null;
        public static ContactStatusCtrl m_singleton
        {
            get
            {
                if (m_this == null)
                {
                    m_this = new ContactStatusCtrl();
                }
                return m_this;
            }
        }

        /// <summary>
        /// Last accepted LineStatus per extension number.
        /// </summary>
        private readonly Dictionary<string, CDataStrucMain.LineStatus> _deviceLineStatus = new Dictionary<string, CDataStrucMain.LineStatus>();

        /// <summary>
        /// Bulk load: new extensions are always stored, existing ones only when
        /// CanChangePhoneStatus accepts the change, and each stored change is logged. Rejected
        /// entries are skipped silently.
        /// </summary>
        public void SetPhoneStatus(List<CDataStrucPBXEvent.LineStatusEventMember> devlist)
        {
            lock (_deviceLineStatus)
            {
                foreach (CDataStrucPBXEvent.LineStatusEventMember status in devlist)
                {
                    if (_deviceLineStatus.ContainsKey(status.extNumber) && !CanChangePhoneStatus(_deviceLineStatus[status.extNumber],
                                                                                       status.lineStatusInfo, status.extNumber))
                        continue;

                    _deviceLineStatus[status.extNumber] = status.lineStatusInfo;
                    CDebugLog.writeInfo(string.Format("[PresenceStatusInfo- SetPhoneStatus] Extension :{0},Status:{1}",
                                                status.extNumber, status.lineStatusInfo));
                }
            }
        }

        /// <summary>
        /// Returns false only when a device line status event is rejected by CanChangePhoneStatus,
        /// and the first value for an extension is always stored. A non-event update on a known
        /// extension is stored only while the agent state is Login or Logout; with Unknown it is
        /// dropped, yet the method still returns true.
        /// </summary>
        public bool SetPhoneStatus(string strExt, CDataStrucMain.LineStatus status, bool isDeviceLineStatusEvent)
        {
            bool result = true;
            lock (_deviceLineStatus)
            {
                string strTemp = string.Empty;

                if (_deviceLineStatus != null && _deviceLineStatus.ContainsKey(strExt))
                {
                    strTemp = _deviceLineStatus[strExt].ToString();
                }
                if (_deviceLineStatus.ContainsKey(strExt))
                {
                    if (isDeviceLineStatusEvent && !CanChangePhoneStatus(_deviceLineStatus[strExt], status, strExt))
                    {
                        result = false;
                    }
                    else
                    {
                        // && binds tighter than ||, so this reads isDeviceLineStatusEvent ||
                        // (!isDeviceLineStatusEvent && (Login or Logout)). GetLoginLogoutStatus
                        // locks _agentLoginState while _deviceLineStatus is still held, so this
                        // path takes the line-status lock first and the agent lock second.
                        if (isDeviceLineStatusEvent || !isDeviceLineStatusEvent && (GetLoginLogoutStatus(strExt) == CDataStrucMain.AgentLoginStatus.Login||
                            GetLoginLogoutStatus(strExt) == CDataStrucMain.AgentLoginStatus.Logout))
                        {
                            _deviceLineStatus[strExt] = status;
                            CDebugLog.writeInfo(string.Format("[PresenceStatusInfo- SetPhoneStatus] SetPhoneStatus(2) - Ext = {0}, New DeviceLineStatus = {1}",
                                                                   strExt, status));
                        }
                    }
                }
                else
                {
                    _deviceLineStatus[strExt] = status;
                    CDebugLog.writeInfo(string.Format("[PresenceStatusInfo - SetPhoneStatus] Extension:{0}, Status:{1}",
                                                        strExt, status));
                }
            }
            return result;
        }

        /// <summary>
        /// An extension never seen gives default(LineStatus), the enum's zero value.
        /// </summary>
        public CDataStrucMain.LineStatus GetPhoneStatus(string strExtension)
        {
            lock (_deviceLineStatus)
            {
                if (_deviceLineStatus.ContainsKey(strExtension))
                {
                    return _deviceLineStatus[strExtension];
                }
            }

            return default(CDataStrucMain.LineStatus);
        }

        /// <summary>
        /// Rejects a repeat of the current value in every mode. In supervisor mode it also rejects
        /// a change from Unknown to DND or Idle, and a change to Unknown while the agent is Logout;
        /// for example, Unknown to Idle is refused for a supervisor but accepted in other modes.
        /// </summary>
        private bool CanChangePhoneStatus(CDataStrucMain.LineStatus currStatus, CDataStrucMain.LineStatus newStatus, string strExt)
        {
            if (currStatus.Equals(newStatus))
            {
                return false;
            }

            if (CDataBuffer.CurrentCAMode == CEnum.CAMode.supervisor)
            {
                if (currStatus.Equals(CDataStrucMain.LineStatus.Unknown)
                && (newStatus == CDataStrucMain.LineStatus.DND || newStatus == CDataStrucMain.LineStatus.Idle))
                {
                    return false;
                }

                if (newStatus.Equals(CDataStrucMain.LineStatus.Unknown)
                    && GetLoginLogoutStatus(strExt) == CDataStrucMain.AgentLoginStatus.Logout)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Absent message text per extension, stored after FilterPercentage.
        /// </summary>
        private readonly Dictionary<string, string> _absentMessages = new Dictionary<string, string>();

        public void SetAbsentMessageStatus(List<CDataStructGetListMember.GetAbsentMessage> listAbsentMessage)
        {
            lock (_absentMessages)
            {
                foreach (CDataStructGetListMember.GetAbsentMessage msg in listAbsentMessage)
                {
                    _absentMessages[msg.extensionNumber] = FilterPercentage(msg.absentMessage);
                }
            }
        }

        /// <summary>
        /// The new text is filtered before the comparison, so "Out 50%" against a stored "Out 50 "
        /// counts as unchanged and returns false; a new extension or different text is stored and
        /// returns true.
        /// </summary>
        public bool SetAbsentMessageStatus(string strExt, string absentMessage)
        {
            bool result = true;
            lock (_absentMessages)
            {
                absentMessage = FilterPercentage(absentMessage);
                if (_absentMessages.ContainsKey(strExt) && _absentMessages[strExt].Equals(absentMessage))
                {
                    result = false;
                }
                else
                {
                    _absentMessages[strExt] = absentMessage;
                }
            }
            return result;
        }

        /// <summary>
        /// Unknown extensions give an empty string.
        /// </summary>
        public string GetAbsentMessage(string strExt)
        {
            lock (_absentMessages)
            {
                if (_absentMessages.ContainsKey(strExt))
                {
                    return _absentMessages[strExt];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Each % becomes a space, so "Back at 9%" is stored as "Back at 9 "; null and empty text
        /// pass through unchanged.
        /// </summary>
        private string FilterPercentage(string strAbsentMessage)
        {
            //replace % to " ",just same with absent message
            if (!string.IsNullOrEmpty(strAbsentMessage) && strAbsentMessage.Contains("%"))
            {
                strAbsentMessage = strAbsentMessage.Replace("%", " ");
            }
            return strAbsentMessage;
        }

        /// <summary>
        /// CA login status per extension; entries are created only by the list overload of
        /// SetCALoginStatus.
        /// </summary>
        private readonly Dictionary<string, CDataStrucMain.ExtensionStatus> _CALoginStates = new Dictionary<string, CDataStrucMain.ExtensionStatus>();

        public void SetCALoginStatus(List<CDataStrucPBXControl.CALoginState> caLogin_list)
        {
            lock (_CALoginStates)
            {
                foreach (CDataStrucPBXControl.CALoginState csls in caLogin_list)
                {
                    _CALoginStates[csls.solbetorExtNumber] = csls.solbetorCaType;
                }
            }
        }

        /// <summary>
        /// Changes an entry only when the extension is already present and the status differs; an
        /// unknown extension is ignored.
        /// </summary>
        public void SetCALoginStatus(string strExt, CDataStrucMain.ExtensionStatus status)
        {
            lock (_CALoginStates)
            {
                if (_CALoginStates.ContainsKey(strExt) && !_CALoginStates[strExt].Equals(status))
                {
                    _CALoginStates[strExt] = status;
                }
            }
        }

        /// <summary>
        /// An unknown extension reads as logout, which IsExtensionLogoutOrIdle relies on.
        /// </summary>
        public CDataStrucMain.ExtensionStatus GetCALoginStatus(string strExt)
        {
            lock (_CALoginStates)
            {
                if (_CALoginStates.ContainsKey(strExt))
                {
                    return _CALoginStates[strExt];
                }
            }
            return CDataStrucMain.ExtensionStatus.logout;
        }

        /// <summary>
        /// Forward/DND display text per extension, as produced by FwdDNDValidation.
        /// </summary>
        private readonly Dictionary<string, string> _forwardDND = new Dictionary<string, string>();

        /// <summary>
        /// Both setters validate against the own server, so forward targets are checked in
        /// CAcqInfo.ExtensionGroupMemberDictionary.
        /// </summary>
        public void SetFwdDNDStatus(List<CDataStructGetListMember.GetFwdDnd> fd_list)
        {
            lock (_forwardDND)
            {
                foreach (CDataStructGetListMember.GetFwdDnd fd in fd_list)
                {
                    _forwardDND[fd.extensionNumber] = FwdDNDValidation(fd,CDataStrucServerInfor.serverType.ownServer);
                }
            }
        }

        /// <summary>
        /// Returns false when the validated text equals what is already stored, and true after
        /// storing new or changed text.
        /// </summary>
        public bool SetFwdDNDStatus(CDataStructGetListMember.GetFwdDnd fd)
        {
            bool result = true;
            lock (_forwardDND)
            {
                string strFwd_DND = FwdDNDValidation(fd, CDataStrucServerInfor.serverType.ownServer);
                if (_forwardDND.ContainsKey(fd.extensionNumber) && _forwardDND[fd.extensionNumber].Equals(strFwd_DND))
                {
                    result = false;
                }
                else
                {
                    _forwardDND[fd.extensionNumber] = strFwd_DND;
                }
            }
            return result;
        }

        public string GetFwdDNDStatus(string strExt)
        {
            lock (_forwardDND)
            {
                if (_forwardDND.ContainsKey(strExt))
                {
                    return _forwardDND[strExt];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the display text. Forwarding off gives an empty string and DNDAll gives "Do Not
        /// Disturb". FwdAll gives the target number when it is a known extension on pbxId, else
        /// "Forward". Any other type with forwarding on also gives an empty string. For example,
        /// FwdAll to 201, where 201 is a group member, yields "201".
        /// </summary>
        public string FwdDNDValidation(CDataStructGetListMember.GetFwdDnd fd, int pbxId)
        {
            string strReceivedFwdDND = string.Empty;
            if (!fd.intFwdStatus)
            {
                strReceivedFwdDND = "";
            }
            else if (fd.intType == CDataStrucMain.IntFwdDNDType.DNDAll)
            {
                strReceivedFwdDND = "Do Not Disturb";
            }
            else if (fd.intType == CDataStrucMain.IntFwdDNDType.FwdAll)
            {
                strReceivedFwdDND = "Forward";

                if (IsExtensionExist(fd.intFwdDiallingNo, pbxId))
                {
                    strReceivedFwdDND = fd.intFwdDiallingNo;
                }
            }

            return strReceivedFwdDND;
        }

        /// <summary>
        /// For the own server it checks the acquired extension group dictionary; for any other id
        /// it scans the cached ExtensionGroupMember list for a matching deviceNumber. No data gives
        /// false.
        /// </summary>
        private bool IsExtensionExist(string strExt, int pbxId)
        {
            bool result = false;

            if (pbxId == CDataStrucServerInfor.serverType.ownServer)
            {
                if (CAcqInfo.ExtensionGroupMemberDictionary != null && CAcqInfo.ExtensionGroupMemberDictionary.ContainsKey(strExt))
                {
                    result = true;
                }
            }
            else
            {
                List<CDataStructGetListMember.ExtensionGroupMember> lstMembers = CBaseNetworkDataInfo.m_Singleton.Get
                    (pbxId, CstaAPICallType.ExtensionGroupMember) as List<CDataStructGetListMember.ExtensionGroupMember>;

                if (lstMembers != null)
                {
                    foreach (CDataStructGetListMember.ExtensionGroupMember member in lstMembers)
                    {
                        if (member.deviceNumber == strExt)
                        {
                            return true;
                        }
                    }

                    lstMembers = null;
                }
            }
            return result;
        }

        private Dictionary<string, CDataStrucMain.AgentLoginStatus> _agentLoginState;
        /// <summary>
        /// Returns the live dictionary, not a copy, or null until a setter creates it; the lock is
        /// released as soon as the getter returns.
        /// </summary>
        public Dictionary<string, CDataStrucMain.AgentLoginStatus> AgentLoginState
        {
            get
            {
                if (_agentLoginState != null)
                {
                    lock (_agentLoginState)
                    {
                        return _agentLoginState;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Replaces the whole agent state: the dictionary is cleared, then a loginState of 0
        /// becomes Logout and any other value becomes Login. Afterwards, extensions missing from
        /// the list read back as Unknown.
        /// </summary>
        public void SetLoginLogoutStatus(List<CDataStructGetListMember.ICDGroupLoginLogoutState> list_loginLogout)
        {
            bool isLogin = true;

            // Creation runs outside the lock.
            if (_agentLoginState == null)
            {
                _agentLoginState = new Dictionary<string, CDataStrucMain.AgentLoginStatus>();
            }

            lock (_agentLoginState)
            {
                _agentLoginState.Clear();

                foreach (CDataStructGetListMember.ICDGroupLoginLogoutState cgls in list_loginLogout)
                {
                    bool boStat = cgls.loginState != 0;

                    if (!boStat)
                        _agentLoginState[cgls.extNumber] = CDataStrucMain.AgentLoginStatus.Logout;
                    else
                    {
                        // isLogin is always true, so this test always passes for a nonzero
                        // loginState.
                        if (boStat == isLogin)    //equal to true
                            _agentLoginState[cgls.extNumber] = CDataStrucMain.AgentLoginStatus.Login;
                    }
                }
            }
        }

        /// <summary>
        /// Only updates for the group equal to CDataBuffer.strICDExt are kept, and others return
        /// false. Returns true when the extension is new or its state changed.
        /// </summary>
        public bool SetLoginLogoutStatus(string ICDGroup, string strExt, CDataStrucMain.AgentLoginStatus agentLogin)
        {
            bool result = false;
            if (ICDGroup.Equals(CDataBuffer.strICDExt))
            {
                if (_agentLoginState == null)
                {
                    _agentLoginState = new Dictionary<string, CDataStrucMain.AgentLoginStatus>();
                }

                lock (_agentLoginState)
                {
                    if (_agentLoginState.ContainsKey(strExt) && _agentLoginState[strExt] == agentLogin)
                    {
                        //do nothing,nothing changed value of login logout
                    }
                    else
                    {
                        result = true;
                        _agentLoginState[strExt] = agentLogin;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gives Unknown when no list has been loaded yet or the extension isn't in it;
        /// SetPhoneStatus and CanChangePhoneStatus treat Unknown differently from Login and Logout.
        /// </summary>
        public CDataStrucMain.AgentLoginStatus GetLoginLogoutStatus(string strExt)
        {
            CDataStrucMain.AgentLoginStatus backLoginState = CDataStrucMain.AgentLoginStatus.Unknown;

            if (_agentLoginState != null)
            {
                lock (_agentLoginState)
                {
                    if (_agentLoginState.ContainsKey(strExt))
                    {
                        backLoginState = _agentLoginState[strExt];
                    }
                }
            }

            return backLoginState;
        }

        /// <summary>
        /// Each dictionary is emptied under its own lock, one after another; the agent dictionary
        /// is kept and cleared rather than set back to null.
        /// </summary>
        public void ClearAllStatus()
        {
            lock (_deviceLineStatus)
            {
                _deviceLineStatus.Clear();
            }

            lock (_absentMessages)
            {
                _absentMessages.Clear();
            }

            lock (_CALoginStates)
            {
                _CALoginStates.Clear();
            }

            lock (_forwardDND)
            {
                _forwardDND.Clear();
            }

            if (_agentLoginState != null)
            {
                lock (_agentLoginState)
                {
                    _agentLoginState.Clear();
                }
            }
        }

        /// <summary>
        /// True when the CA login status is logout, which includes extensions never loaded, or when
        /// the absent message is exactly 16 characters long and ends with '*'; otherwise false.
        /// </summary>
        public bool IsExtensionLogoutOrIdle(string extensionNumber)
        {
            bool logoutOrIdle = false;

            string absentMessage = GetAbsentMessage(extensionNumber);

            if (GetCALoginStatus(extensionNumber) == CDataStrucMain.ExtensionStatus.logout)
            {
                logoutOrIdle = true;
            }
            else if (absentMessage.Length == 16 && absentMessage.EndsWith("*"))
            {
                logoutOrIdle = true;
            }
            else
            {
                logoutOrIdle = false;
            }
            return logoutOrIdle;
        }
    }
}
