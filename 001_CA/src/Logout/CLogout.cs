using ClientEngine.Controller;
using LoggerIF;

namespace CA.Logout
{
    /// <summary>
    /// The logout of the CA. A plain logout ends the program when its answer comes
    /// (CMain.Response_CALogout); a non-dispose logout keeps the program and, when CMain asked for
    /// it, shows the login screen again. The non-dispose mark holds for one logout.
    /// </summary>
    public static class CLogout
    {
        private static bool m_bLogout = false;
        private static bool m_bNonDispose = false;

        /// <summary>Logs out for good (the program closes).</summary>
        public static bool CALogout()
        {
            m_bLogout = true;
            m_bNonDispose = false;
            CDebugLog.writeInfo("[CLogout] CALogout");
            return CClientEngineClientIF.CALogout(false);
        }

        /// <summary>Logs out and keeps the program running.</summary>
        public static bool CALogoutNonDispose()
        {
            m_bNonDispose = true;
            CDebugLog.writeInfo("[CLogout] CALogoutNonDispose");
            return CClientEngineClientIF.CALogout(false);
        }

        /// <summary>True once the program has logged out for good.</summary>
        public static bool getCALogout()
        {
            return m_bLogout;
        }

        public static bool getCALogoutNonDispose()
        {
            return m_bNonDispose;
        }

        /// <summary>Clears the non-dispose mark (after its logout, and when a new session starts).</summary>
        public static void setCALogoutNonDispose()
        {
            m_bNonDispose = false;
        }
    }
}
