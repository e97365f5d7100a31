using System.Collections.Generic;

namespace CA.Main
{
    /// <summary>
    /// CMain's screens and state that its pieces share.
    /// </summary>
    public partial class CMain
    {
        /// <summary>The width of pnl_top's minimum size (the login and main screens' width).</summary>
        private int m_ProDefaultWidth = 321;
        /// <summary>Screens at most this high get the console's reduced height (see CMain.4/17).</summary>
        private int m_HeightOfWindow = 768;

        // The child screens hosted in pnl_top (and the console/supervisor windows of those modes).
        internal CA.Login.CLogin CALogin = null;
        internal CA.Login.CAcqInfoFrmPBX CAProgressingBar = null;
        internal CA.Login.CLoginSetting CAFirstSetting = null;
        internal CScreen myCA = null;
        internal CA.CAConsole.CConsoleMain myConsole = null;
        /// <summary>The console of the running process, for classes that have no CMain at hand.</summary>
        internal static CA.CAConsole.CConsoleMain myConsoleShadow = null;
        internal CSupervisor.CSPMain mySupervisor = null;

        // The integrations started after login and dropped on disconnection.
        internal CA.CRM.CThirdPartyCRM thirdPartyCRM = null;

        /// <summary>Redraws the tray icon (it can vanish when the shell restarts).</summary>
        private System.Windows.Forms.Timer timerRedrawNotIcon = null;

        /// <summary>Set when the program closes to start again (a restart skips the close prompt).</summary>
        private bool bRestart = false;

        /// <summary>The password the user set in the forced password dialog at login.</summary>
        private string newPassword = string.Empty;

        /// <summary>The list revisions (and speed-dial revisions) read at this login; saved when it succeeds.</summary>
        private string latestRevStr = string.Empty;
        private string latestRevSpeedDial = string.Empty;

        // Locations (multi-site PBX): the own extension's, the outside lines' per location, and
        // the locations already asked about.
        private int ownExtLocationID = -1;
        private Dictionary<int, List<int>> outsideLineLocationDic = null;
        private List<int> checkLocationID = null;

        /// <summary>The last text memo reminder opened (kept in htTxtMemoReminder by caller).</summary>
        private CA.TextMemo.CTextMemoReminder txtMemoReminder = null;
    }
}
