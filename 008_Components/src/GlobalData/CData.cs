using System;

namespace GlobalData
{
    /// <summary>
    /// Program-wide state shared by the Communication Assistant and its controls: the current
    /// theme and the values that the call, contact and voice-mail screens hand to each other.
    /// </summary>
    public class CData
    {
        /// <summary>
        /// The values follow the THEMESETTING registry value written by the options: 1 for the
        /// white theme, any other value for the black one.
        /// </summary>
        public enum Theme
        {
            Black = 0,
            White = 1
        }

        /// <summary>
        /// How the transfer button of a call window behaves.
        /// </summary>
        public enum TransferButton
        {
            None,
            ManualTransfer,
            EasilyButton,
            Dialog_Button,
            Classic_Button
        }

        public static Theme ThemeSetting = Theme.Black;

        /// <summary>
        /// The keyboard shortcuts (loaded from the user database after login).
        /// </summary>
        public static GlobalData.DataAccess.clsKeyMappingData KeyMappingData = new GlobalData.DataAccess.clsKeyMappingData();
        public static TransferButton transferButton = TransferButton.None;

        /// <summary>
        /// Upper limits of My List, replaced by the server's values at login.
        /// </summary>
        public static int MYLISTTABLIMIT = 10;
        public static int MYLISTCONTACTLIMIT = 128;

        public static bool bIsOwnVM = false;
        public static string strVMExt = string.Empty;
        public static string strExt = string.Empty;
        public static string strInitiator = null;
        public static string strContactType = string.Empty;
        public static string strTrunkUsed = string.Empty;
        public static bool bIsDisconnected = false;
        public static bool bIsCOLine = false;
        public static bool b2WayRec = false;
        public static bool bIsDialBoxFocus = false;
        public static bool bParkChgCursor = false;
        public static int iCallPopup = 0;
    }
}
