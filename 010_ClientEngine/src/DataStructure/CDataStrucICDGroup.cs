/*
 * Result types for the ICD group requests. Each extends CDataStrucMain.CommonReturn and so
 * inherits the common result fields; the empty classes carry nothing beyond those. The two list
 * results create their lists up front, so a caller can add entries, or read an empty list, without
 * checking for null.
 */
namespace ClientEngine.DataStructure
{
    using System.Collections.Generic;

    /// <summary>
    /// Answers to the ICD group requests.
    /// </summary>
    public class CDataStrucICDGroup
    {
        public class AgentLoginStatusInfo
        {
            /// <summary>
            /// Pairs one ICD group's dial number with a login status, so a single answer can report
            /// the status for several groups.
            /// </summary>
            public string icdGroupDialNumber;
            public CDataStrucMain.AgentLoginStatus status;
        }

        public class GetAgentLoginStatus : CDataStrucMain.CommonReturn
        {
            public List<AgentLoginStatusInfo> listAgentLoginStatus = new List<AgentLoginStatusInfo>();
        }

        public class GetCAEnabledICDGroupList : CDataStrucMain.CommonReturn
        {
            public List<string> enableICDGroupList = new List<string>();
        }

        public class ICDGroupLogin : CDataStrucMain.CommonReturn
        {
        }

        public class ICDGroupLogout : CDataStrucMain.CommonReturn
        {
        }

        public class StartMonitorICDGroup : CDataStrucMain.CommonReturn
        {
        }

        public class StopMonitorICDGroup : CDataStrucMain.CommonReturn
        {
        }

        public class ResetReportICDGroup : CDataStrucMain.CommonReturn
        {
        }

        public class SetWrapUp : CDataStrucMain.CommonReturn
        {
        }

        public class CancelWrapUp : CDataStrucMain.CommonReturn
        {
        }
    }
}
