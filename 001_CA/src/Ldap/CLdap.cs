using System;
using LdapCommunicationsHelper;
using LoggerIF;

namespace CA.Ldap
{
    /// <summary>
    /// The CA's side of the directory (LDAP) client: opens it with the CA's make-call callback,
    /// and reports each call it asked for back to it (MakeCallResult) while it is open.
    /// </summary>
    public class CLdap
    {
        private static CLdap m_This = null;

        /// <summary>
        /// True while the directory client is open.
        /// </summary>
        public bool m_isLdapOpen = false;

        /// <summary>
        /// Kept here so the callback handed to the client stays alive while the client runs.
        /// </summary>
        private LdapMakeCallCallback m_MakeCallCallback = null;
        private Action<string> m_MakeCall = null;

        public static CLdap GetInstance()
        {
            if (m_This == null)
            {
                m_This = new CLdap();
            }
            return m_This;
        }

        /// <summary>
        /// Opens the directory client on server (empty: the client's own setting); a number
        /// chosen there is passed to makeCall.
        /// </summary>
        public bool OpenLdapClient(string server, string title, Action<string> makeCall)
        {
            m_MakeCall = makeCall;
            m_MakeCallCallback = new LdapMakeCallCallback(OnLdapMakeCall);
            StCommunicationsBlock block = new StCommunicationsBlock();
            block.strServer = server ?? string.Empty;
            block.strTitle = title ?? string.Empty;
            block.pfnMakeCall = m_MakeCallCallback;
            int result = CLdapInterface.StartLdapClient(block);
            m_isLdapOpen = (result == 0);
            CDebugLog.writeInfo("[CLdap] Directory client started: " + result);
            return m_isLdapOpen;
        }

        public void CloseLdapClient()
        {
            CLdapInterface.EndLdapClient();
            m_isLdapOpen = false;
        }

        private void OnLdapMakeCall(string phoneNumber)
        {
            CDebugLog.writeInfo("[CLdap] Directory asks to call " + phoneNumber);
            if (m_MakeCall != null)
            {
                m_MakeCall(phoneNumber);
            }
        }

        /// <summary>
        /// The call asked for by the directory client was made (callId) or not; the client is told.
        /// </summary>
        public void MakeCallResult(string callId, bool bSuccess)
        {
            if (m_isLdapOpen)
            {
                CDebugLog.writeInfo(string.Format("[CLdap] MakeCallResult {0} {1}", callId, bSuccess));
                CLdapInterface.OnEndMakeCall(bSuccess);
            }
        }
    }
}
