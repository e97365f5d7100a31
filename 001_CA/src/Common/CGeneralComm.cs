/*
 * Builds the list of voice-mail choices shown to the user from two sources and reconciles the
 * chosen entry with stored settings; it also detects the Windows version and loads, validates,
 * lists and sorts client language files. ServerVoiceMailsGroup sorts slots of
 * CDataBuffer.lstServerVMInforList into categories by position and stores the choice as a 1-based
 * slot in the server user profile. PBXVoiceMailGroup merges separate UM-group, VM-group and
 * centralized-VM buffers and stores the choice as a formatted string in the "VM" column of the
 * options table. Each voice-mail class keeps its list in a static field that its constructor
 * creates once and InitializeVoiceMailGroupList only appends to, so every instance shares it. Both
 * classes run their verification after the list is built, and both read and clear
 * GlobalData.CData.bIsOwnVM and the VM_* option values.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using ClientEngine.Controller;
using ClientEngine.DataStructure;
using LoggerIF;
using CA.DataBase;
using LanguageController;
using CA.Properties;
using CA.Main;
using static ClientEngine.Controller.CClientEngineClientIF;
using static CA.Main.CEnum;
using GlobalData;
using Components.CForm;

namespace CA.Common
{

    /// <summary>
    /// Category comes only from an entry's position in lstServerVMInforList: slots 0-7 are skipped,
    /// 8-9 are centralized voice mail, 10-41 are UM groups, and anything later is logged and
    /// dropped.
    /// </summary>
    internal class ServerVoiceMailsGroup : VoiceMailGroupBase
    {
        /// <summary>
        /// Static, so every instance reads and appends to the same list; the constructor creates it
        /// only when it is still null.
        /// </summary>
        private static List<VoiceMailGroup> _vmGroupList;

        private int VmIndexFromUserProfile
        {
            get
            {
                // vmNo is 1-based, so vmNo 11 gives index 10, the first UM slot; vmNo 0 gives -1,
                // which LoadSelectedVmData treats as nothing selected.
                var vmIndex = CDataBuffer.g_CaServerUserProfile.vmNo - 1; 
                return vmIndex;
            }
        }

        /// <summary>
        /// The Min/Max pairs below are inclusive bounds on positions in lstServerVMInforList.
        /// </summary>
        private const int VmMinIndex = 0;
        private const int VmMaxIndex = 7;
        private const int CvmMinIndex = 8;
        private const int CvmMaxIndex = 9;
        private const int UmMinIndex = 10;
        private const int UmMaxIndex = 41;
        /// <summary>
        /// A single-space string marks an unset number or name; only exactly one space matches, not
        /// an empty string.
        /// </summary>
        private readonly string EmptySpace = ' '.ToString();

        public ServerVoiceMailsGroup()
        {
            if (_vmGroupList == null)
            {
                _vmGroupList = new List<VoiceMailGroup>();
            }
        }

        /// <summary>
        /// Initializes a list contains VoiceMailGroup object
        /// </summary>
        public override void InitializeVoiceMailGroupList()
        {
            // Kept apart so the shared list can be filled in a fixed order: UM groups, then the
            // base-class VM groups, then centralized entries.
            List<VoiceMailGroup> normalVmGroupList = new List<VoiceMailGroup>();
            List<VoiceMailGroup> cvmGroupList = new List<VoiceMailGroup>();

            for (int index = 0; index < CDataBuffer.lstServerVMInforList.Count; index++)
            {
                // Unset slots are skipped before the range test, so they never reach the error log
                // even beyond slot 41.
                if (CDataBuffer.lstServerVMInforList[index].vmNumber.Equals(EmptySpace))
                {
                    continue;
                }

                // Slots 0-7 never become entries here.
                if (VmMinIndex <= index && index <= VmMaxIndex)
                {
                    continue;
                }

                VoiceMailGroup vmGroup = new VoiceMailGroup();
                vmGroup.DialingNumber = CDataBuffer.lstServerVMInforList[index].vmNumber;
                vmGroup.MemberName = CDataBuffer.lstServerVMInforList[index].vmName;

                // A one-space name is turned into an empty string so it is not shown as a blank.
                if (vmGroup.MemberName.Equals(EmptySpace))
                {
                    vmGroup.MemberName = string.Empty;
                }

                // Example: index 9 becomes CentralizeVM, index 10 becomes UMGroup, and index 42
                // falls through to the error log and is left out.
                if (CvmMinIndex <= index && index <= CvmMaxIndex)
                {
                    vmGroup.Type = VoiceMailController.VoiceMailType.CentralizeVM;
                    cvmGroupList.Add(vmGroup);
                }
                else if (UmMinIndex <= index && index <= UmMaxIndex)
                {
                    vmGroup.Type = VoiceMailController.VoiceMailType.UMGroup;
                    normalVmGroupList.Add(vmGroup);
                }
                else
                {
                    LoggerIF.CErrorLog.writeError("[ServerVoiceMailsGroup-InitializeVoiceMailGroupList] index is not in the categorize");
                }
            }

            // For fixed voice mail number or un-configured voice mail number
            _vmGroupList.AddRange(normalVmGroupList);

            // For configured voice mail number 
            _vmGroupList.AddRange(LoadVMGroupList());

            // For fixed cvm number
            _vmGroupList.AddRange(cvmGroupList);

            // Runs only after all three AddRange calls, so the lookup inside it can see the
            // finished list.
            VoiceMailDataVerification();
        }

        /// <summary>
        /// Unlike the PBX variant, nothing is checked or saved when bIsOwnVM is false.
        /// </summary>
        private void VoiceMailDataVerification()
        {
            if (GlobalData.CData.bIsOwnVM)
            {
                ManualInputVerification();
            }
        }

        private void ManualInputVerification()
        {
            // This part is for configuration file. If user input VM by themselve
            if (CWrapManager.Find(1, DBTBL_INTEGER.db_option))
            {
                string vmExtension = CWrapManager.Get("VM_VMGExtension").ToString();


                VoiceMailGroup vmGroup;
                // A manually entered extension is applied only when TryGetVoiceMailGroup accepts
                // it; then the manual-input values are cleared in both the option store and
                // GlobalData, so the check applies it just once.
                if (!string.IsNullOrEmpty(vmExtension) && TryGetVoiceMailGroup(vmExtension, out vmGroup))
                {
                    SaveVoiceMailToDatabase(vmGroup.DialingNumber);
                    CWrapManager.Set("VM_VMGExtension", string.Empty);
                    CWrapManager.Set("VM_IsOwnVM", false);
                    GlobalData.CData.bIsOwnVM = false;
                    // UpdateTable persists the Set calls above; on failure only a log is written
                    // and the in-memory flag stays false.
                    if (!CWrapManager.UpdateTable(DBTBL_INTEGER.db_option))
                    {
                        LoggerIF.CErrorLog.writeError("[InitializeVoiceMailGroupList]Fail to update Options table");
                    }
                }
            }
        }

        /// <summary>
        /// Turns a dialing number back into its 1-based slot and sends it to the server profile. It
        /// returns silently for a null or empty number or when blchangeProfile is false.
        /// </summary>
        private void SaveVoiceMailToDatabase(string vmExtension)
        {
            if (string.IsNullOrEmpty(vmExtension))
            {
                return;
            }

            if (!CDataBuffer.g_CaServerUserProfile.blchangeProfile)
            {
                return;
            }

            // Searches every slot, including 0-7; the first match wins because of the break.
            // Example: a match at index 12 stores vmNo 13.
            for (int index = 0; index < CDataBuffer.lstServerVMInforList.Count; index++)
            {
                if (CDataBuffer.lstServerVMInforList[index].vmNumber.Equals(vmExtension))
                {
                    CDataBuffer.g_CaServerUserProfile.blvmNo = true;
                    CDataBuffer.g_CaServerUserProfile.vmNo = index + 1;
                    // The local profile is changed before the call, so it keeps the new slot even
                    // if the server update fails and only a log is written.
                    if (!CClientEngineClientIF.SetCAServerUserProfile(CDataBuffer.strExt,
                        CDataBuffer.g_CaServerUserProfile))
                    {
                        LoggerIF.CErrorLog.writeError("[SaveVoiceMailToDatabase]Fail at SetCAServerUserProfile");
                    }
                    break;
                }

            }
        }

        public override List<VoiceMailGroup> VoiceMailGroupList
        {
            get
            {
                // Returns the shared static list itself, so changes a caller makes are seen by
                // every instance.
                return _vmGroupList;
            }
        }



        /// <summary>
        /// Gets vm number from database.
        /// </summary>
        /// <returns>The vm number.</returns>
        public override string LoadSelectedVmData()
        {
            // Gives an empty string when vmNo is 0 or less (index below 0) or the server list is
            // empty.
            if (!(VmIndexFromUserProfile >= 0 && CDataBuffer.lstServerVMInforList.Count != 0))
            {
                return string.Empty;
            }

            // An index past the end of the list also counts as no selection.
            if (CDataBuffer.lstServerVMInforList.Count <= VmIndexFromUserProfile)
            { return string.Empty; }

            var vm = CDataBuffer.lstServerVMInforList[VmIndexFromUserProfile];

            if (vm.vmNumber.Equals(EmptySpace))
            {
                return string.Empty;
            }

            // Example: number "500" with name "Sales" gives "500 : Sales"; a one-space name gives
            // "500 : " with nothing after the colon.
            if (vm.vmName.Equals(EmptySpace))
            {
                return string.Format("{0} : ", vm.vmNumber);
            }

            return string.Format("{0} : {1}", vm.vmNumber, vm.vmName);
        }
    }

    /// <summary>
    /// Provide platform info, OS architecture info to switch features for Cloud Communicator
    /// </summary>
    public static class SystemInfo
    {

        /// <summary>
        /// OSVersion Structure that are useful for specifing an Operating System
        /// </summary>
        public struct OSVERSIONINFOEX
        {
            /// <summary>
            /// Must be set to the struct size before GetVersionEx is called; the property getter
            /// does this.
            /// </summary>
            public uint dwOSVersionInfoSize;

            public uint dwMajorVersion;
            public uint dwMinorVersion;
            public uint dwBuildNumber;

            public uint dwPlatformId;

            /// <summary>
            /// Marshaled as an inline buffer of 128 characters, which matches the fixed-size field
            /// of the native struct.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public UInt16 wServicePackMajor;
            public UInt16 wServicePackMinor;
            public UInt16 wSuiteMask;

            /// <summary>
            /// Compared against the VER_NT_* constants below to tell workstation from server
            /// editions.
            /// </summary>
            public byte wProductType;
            public byte wReserved;
        }

        /// <summary>
        /// enumerate several type windows
        /// </summary>
        public enum WindowsVersion
        {
            /// <summary>
            /// windows 2000
            /// </summary>
            Windows2000,
            /// <summary>
            /// windows xp
            /// </summary>
            WindowsXP,
            /// <summary>
            /// windows server 2003
            /// </summary>
            WindowsServer2003,
            /// <summary>
            /// windows vista
            /// </summary>
            WindowsVista,
            /// <summary>
            /// windows server 2008
            /// </summary>
            WindowsServer2008,
            /// <summary>
            /// windows server 2008 r2
            /// </summary>
            WindowsServer2008R2,
            /// <summary>
            /// windows 7
            /// </summary>
            Windows7,
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown
        }

        /// <summary>
        /// Possible wProductType values; only VER_NT_WORKSTATION is used in the shown code.
        /// </summary>
        public const byte VER_NT_WORKSTATION = 1;
        public const byte VER_NT_DOMAIN_CONTROLLER = 2;
        public const byte VER_NT_SERVER = 3;

        /// <summary>
        /// No CharSet is given, so the struct's string field is marshaled with the default ANSI
        /// setting.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        internal static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// To get the Windows version
        /// </summary>
        public static WindowsVersion GetWindowsVersion
        {
            get
            {
                // Stays Unknown if the call fails, the platform is not Win32NT, or the major/minor
                // pair is not in the table below. Example: 6.2 or 10.0 gives Unknown.
                WindowsVersion result = WindowsVersion.Unknown;
                OSVERSIONINFOEX osVersion = new OSVERSIONINFOEX();

                // Marshal.SizeOf gives the unmanaged size of the struct, which the API checks
                // before filling it.
                osVersion.dwOSVersionInfoSize = (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(OSVERSIONINFOEX));
                if (GetVersionEx(ref osVersion))
                {
                    PlatformID platform = Environment.OSVersion.Platform;
                    if (platform == PlatformID.Win32NT)
                    {
                        // Versions 5.0, 5.1 and 5.2 map directly. For 6.0 and 6.1 the product type
                        // picks between the desktop and server names.
                        switch (osVersion.dwMajorVersion)
                        {
                            case 5:
                                switch (osVersion.dwMinorVersion)
                                {
                                    case 0:
                                        result = WindowsVersion.Windows2000;
                                        break;
                                    case 1:
                                        result = WindowsVersion.WindowsXP;
                                        break;
                                    case 2:
                                        result = WindowsVersion.WindowsServer2003;
                                        break;
                                }
                                break;
                            case 6:
                                switch (osVersion.dwMinorVersion)
                                {
                                    case 0:
                                        result = osVersion.wProductType == VER_NT_WORKSTATION ? WindowsVersion.WindowsVista : WindowsVersion.WindowsServer2008;
                                        break;
                                    case 1:
                                        // Example: 6.1 with wProductType 1 gives Windows7; 6.1
                                        // with 2 or 3 gives WindowsServer2008R2.
                                        result = osVersion.wProductType == VER_NT_WORKSTATION ? WindowsVersion.Windows7 : WindowsVersion.WindowsServer2008R2;
                                        break;
                                }
                                break;
                        }
                    }
                }

                // The OS is queried again and the result logged each time this property is read;
                // nothing is cached.
                LoggerIF.CDebugLog.writeInfo(string.Format("[SystemInfo-GetWindowsVersion] {0}", result.ToString()));
                return result;
            }
        }

        /// <summary>
        /// To check the current OS is based on the Vista or Windows 7
        /// </summary>
        /// <returns></returns>
        public static bool IsWindowsVistaOrWindows7()
        {
            // One read of the property is kept in a local so the OS is queried only once here.
            WindowsVersion OSVersion = GetWindowsVersion;
            return (OSVersion == WindowsVersion.WindowsVista) || (OSVersion == WindowsVersion.Windows7);
        }


    }



    public static class CLanguageHandler
    {
        #region Constants

        /// <summary>
        /// The SELECTED_LANG value that IsAdditionalLanguage treats as an additional language.
        /// </summary>
        private const Int32 ADD_SEL_LANG = 1;
        /// <summary>
        /// Schema file looked up in, and if needed written to, the application start-up folder by
        /// ValidateXML.
        /// </summary>
        private const String LANG_SCHEMA_NAME = "LanguageSchema.xsd";

        #endregion

        #region Public Functions

        #region Initialise the language in the client
        /// <summary>
        /// This function is used to initialise the languge settings for the client application
        /// </summary>
        public static void InitLanguage()
        {
            // The folder path is set before any Init call so the language controller knows where
            // to look for files.
            LanguageControllerMain.GetInstance.SetLanguageFolderPath(GetLanguageFolder());           
            // If Find fails for the app-info table, no language is started, but constants and open
            // forms are still refreshed below.
            if (CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_appInfo))
            {
                String addLangPath = CWrapManager.Get("AddLanguage_Path").ToString();                
                if (addLangPath != null && !"".Equals(addLangPath))
                {
                    // There is an Add. Language needs to be loaded at this point of time
                    LanguageControllerMain.GetInstance.InitAddLanguage(addLangPath);
                }
                else
                {
                    // There is no Add. Language, so initiate Pre. Language
                    String defLanguage = CWrapManager.Get("Language").ToString();
                    // The stored "Language" value is passed on unchanged.
                    LanguageControllerMain.GetInstance.InitPreLanguage(defLanguage);
                }
            }           
            
            // Need to update all language constants used in the appication
            CConstant.ReloadConst();

            // When client is loading, if the Language is loading for the another time, 
            // It would have lot of labels already opened in runtime which should be refreshed.
            FormCollector.GetInstance.UpdateLanguage();
        }

        /// <summary>
        /// Same sequence as the parameterless overload but skips the database and starts the named
        /// predefined language.
        /// </summary>
        public static void InitLanguage(String availLang)
        {
            LanguageControllerMain.GetInstance.SetLanguageFolderPath(GetLanguageFolder());
           
            LanguageControllerMain.GetInstance.InitPreLanguage(availLang);
            CConstant.ReloadConst();

            // When client is loading, if the Language is loading for the another time, 
            // It would have lot of labels already opened in runtime which should be refreshed.
            FormCollector.GetInstance.UpdateLanguage();
        }
        #endregion
        /// <summary>
        /// This method returns the language folder where the user inputted/downloaded language files must be placed
        /// </summary>
        /// <returns></returns>
        public static String GetLanguageFolder()
        {
            // Return the language folder path
            return (GetAppStartUpPath() + "\\language");
        }

        /// <summary>
        /// This method return the application start-up path
        /// </summary>
        /// <returns></returns>
        public static String GetAppStartUpPath()
        {
            // Application.StartupPath is the directory of the running executable, so language
            // files and the schema live beside it.
            return Application.StartupPath;
        }

        /// <summary>
        /// This method loads the default language
        /// </summary>
        public static void InitDefaultLanguage()
        {
            // Unlike the InitLanguage overloads, this does not call SetLanguageFolderPath first.
            LanguageControllerMain.GetInstance.InitPreLanguage("");
            CConstant.ReloadConst();

            // When client is loading, if the Language is loading for the another time, 
            // It would have lot of labels already opened in runtime which should be refreshed.
            FormCollector.GetInstance.UpdateLanguage();
        }

        #region IsAdditionalLanguage()
        /// <summary>
        /// Check additional Language
        /// </summary>
        /// <returns></returns>
        public static Boolean IsAdditionalLanguage()
        {
            Boolean result = false;
            // The DBNull test comes first so the Int32 cast is never tried on a missing value; a
            // stored value that is not a boxed Int32 still makes the cast throw.
            if (CWrapManager.Get("SELECTED_LANG") != DBNull.Value && ((Int32)(CWrapManager.Get("SELECTED_LANG"))) == ADD_SEL_LANG)
            {
                result = true;
            }

            return result;
        }
        #endregion

        #region ValidateXML
        /// <summary>
        /// Validates the entire language xml file based on the predefined schema.
        /// </summary>
        /// <param name="strXML">The string XML.</param>
        /// <returns></returns>
        public static Exception ValidateXML(String strXML)
        {
            // Declared outside the try so the finally block can close it after both success and
            // failure.
            XmlReader reader = null;
            XmlReaderSettings set = new XmlReaderSettings();
            try
            {
                // Populate the Config using the Schema
                String strSchemaPath = GetAppStartUpPath() + "\\" + LANG_SCHEMA_NAME;
                // The embedded schema resource is written out the first time; a write failure, for
                // example in a read-only folder, is caught and returned like a validation error.
                if (!File.Exists(strSchemaPath))
                {
                    String strFile = Resources.LanguageSchema.ToString();
                    File.WriteAllText(strSchemaPath, strFile);
                }
                // Empty xml:lang and default whitespace handling; no name table or namespace
                // manager is supplied.
                XmlParserContext context = new XmlParserContext(null, null, "", XmlSpace.None);
                set.ValidationType = ValidationType.Schema;
                // Registered for the empty target namespace, so it applies to documents whose
                // elements have no namespace.
                set.Schemas.Add("", strSchemaPath);
                // With this overload strXML is used as a file path or URI to read, not as the XML
                // text itself.
                reader = XmlReader.Create(strXML, set, context);

                // Read the entire xml file once to validate the same against the xsd.
                while (reader.Read())
                {
                    // Do nothing; read every node in the xml
                }
                LoggerIF.CDebugLog.writeInfo("[CLanguageHandler] Complete Language File Validation");
            }
            catch (Exception exception)
            {
                LoggerIF.CErrorLog.writeError("[CLanguageHandler] Validate language file failed - " + exception.Message);
                // The exception is returned instead of thrown; a null return means the file passed
                // validation.
                return exception;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            } 
            return null;
        }
        #endregion

        #region GetAvailableLanguage

        /// <summary>
        /// Lists every file in the language folder, turns each file name into a bare name, and
        /// keeps those matching a known language. The result is passed through GetSortedLangObj for
        /// a fixed display order.
        /// </summary>
        public static Object[] GetAvailableLanguage()
        {
            Object[] langInfo = null;
            List<object> langObj = new List<object>();
            String langFolder = CLanguageHandler.GetLanguageFolder();
            if (System.IO.Directory.Exists(langFolder))
            {
                // All files are listed whatever their extension, so non-.lang files are compared
                // too and simply match nothing.
                String[] files = System.IO.Directory.GetFiles(langFolder);

                if (files != null)
                {
                    for (int loop = 0; loop < files.Length; ++loop)
                    {
                        // Get the avail. language
                        String file = files[loop].Replace(".lang", "").Replace(".LANG", "").Replace(langFolder + "\\", "").Replace(langFolder + System.IO.Path.DirectorySeparatorChar, "").Trim();

                        LangComboBox langCombo = new LangComboBox();
                        // Each bare name is compared with the string the language controller gives
                        // for one enum value; EN_US has no branch here, though the sorter below
                        // has a slot for it.
                        if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.EN_UK).Equals(file))
                        {
                            langCombo.ID = "EN_UK";
                            langCombo.DESC = "English";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.ES).Equals(file))
                        {
                            langCombo.ID = "ES";
                            langCombo.DESC = "Español";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.FR).Equals(file))
                        {
                            langCombo.ID = "FR";
                            langCombo.DESC = "Français";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.PT).Equals(file))
                        {
                            langCombo.ID = "PT";
                            langCombo.DESC = "Português";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.DE).Equals(file))
                        {
                            langCombo.ID = "DE";
                            langCombo.DESC = "Deutsch";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.IT).Equals(file))
                        {
                            langCombo.ID = "IT";
                            langCombo.DESC = "Italiano";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.UK).Equals(file))
                        {
                            langCombo.ID = "UK";
                            langCombo.DESC = "Українська";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.RU).Equals(file))
                        {
                            langCombo.ID = "RU";
                            langCombo.DESC = "Русский";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.ZH_CHS).Equals(file))
                        {
                            langCombo.ID = "ZH-CHS";
                            langCombo.DESC = "中文"; 
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.DUT).Equals(file))
                        {
                            langCombo.ID = "DUT";
                            langCombo.DESC = "Nederlands";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.POL).Equals(file))
                        {
                            langCombo.ID = "POL";
                            langCombo.DESC = "Polski";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.CRO).Equals(file))
                        {
                            langCombo.ID = "CRO";
                            langCombo.DESC = "Hrvatski";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.HUN).Equals(file))
                        {
                            langCombo.ID = "HUN";
                            langCombo.DESC = "Magyar";
                        }
                        else if (CLanguageHandler.GetAvailLangStr(LanguageDataManager.AvailableLanguage.CZE).Equals(file))
                        {
                            langCombo.ID = "CZE";
                            langCombo.DESC = "česky";
                        }

                        if (langCombo.ID != null && !langCombo.Equals(""))
                            langObj.Add(langCombo);
                    }
                }
            }

            // langObj is never null, so this only tests for an empty list; with no match langInfo
            // stays null and the sorter returns null.
            if(langObj != null && langObj.Count>0)
            {
                langInfo = new object[langObj.Count];
                langInfo = langObj.ToArray();
            }

            return CLanguageHandler.GetSortedLangObj(langInfo);
        }

        /// <summary>
        /// Puts each entry into a fixed slot by its ID, then drops empty slots. Example: input FR,
        /// EN_UK, DE lands in slots 3, 0 and 5 and comes out as EN_UK, FR, DE.
        /// </summary>
        public static object[] GetSortedLangObj(object[] langObj)
        {
            object[] sortedLangInfo = null;
            if(langObj != null && langObj.Length != 0)
            {
                int inx = 0;

                // 15 is the # of languages as of now
                sortedLangInfo = new object[15];

                for (int loop = 0; loop < langObj.Length; ++loop)
                {
                    // Every element must be a LangComboBox or the cast throws
                    // InvalidCastException.
                    LangComboBox ele = (LangComboBox)langObj[loop];
                    switch (ele.ID)
                    {
                        case "EN_UK": inx = 0; break;
                        case "EN_US": inx = 1; break;
                        case "ES": inx = 2; break;
                        case "FR": inx = 3; break;
                        case "PT": inx = 4; break;
                        case "DE": inx = 5; break;
                        case "IT": inx = 6; break;
                        case "RU": inx = 7; break;
                        case "UK": inx = 8; break;
                        case "ZH-CHS": inx = 9; break;
                        case "DUT": inx = 10; break;
                        case "POL": inx = 11; break;
                        case "CRO": inx = 12; break;
                        case "HUN": inx = 13; break;
                        case "CZE": inx = 14; break;
                    }
                    // Two entries with the same ID go to the same slot, so the later one replaces
                    // the earlier.
                    sortedLangInfo[inx] = ele;
                }
            }

            List<object> tempO = new List<object>();
            // A null or empty input leaves sortedLangInfo null, and null is returned.
            if(sortedLangInfo != null)
            {
                for(int loop = 0; loop < sortedLangInfo.Length; ++loop)
                {
                    if(sortedLangInfo[loop] != null)
                    {
                        tempO.Add(sortedLangInfo[loop]);
                    }
                }

                if (tempO.Count > 0)
                {
                    sortedLangInfo = new object[tempO.Count];
                    sortedLangInfo = tempO.ToArray();
                }
            }

            return sortedLangInfo;
        }

        /// <summary>
        /// Both English codes give "English"; an unknown code gives null.
        /// </summary>
        public static String GetLangDesc(String langCode)
        {
            switch (langCode)
            {
                case "EN_UK" : return "English";
                case "EN_US" : return "English";
                case "ES": return "Español";
                case "FR" : return "Français";
                case "PT" : return "Português";
                case "DE" : return "Deutsch";
                case "IT" : return "Italiano";
                case "UK" : return "Українська";
                case "RU" : return "Русский";
                case "ZH-CHS" : return "中文";
                case "DUT" : return "Nederlands";
                case "POL" : return "Polski";
                case "CRO": return "Hrvatski";
                case "HUN": return "Magyar";
                case "CZE": return "česky";
            }

            return null;
        }

        public static String GetAvailLangStr(LanguageDataManager.AvailableLanguage lang)
        {
            // The controller decides the string, and GetAvailableLanguage compares bare file names
            // against it.
            return LanguageControllerMain.GetInstance.ConvertSelectedLanguage(lang);
        }

        public static DataRow[] GetDefTransFunctList(String langId)
        {
            // The rows come from the language controller for the given language ID, read from the
            // language folder.
            return LanguageControllerMain.GetInstance.GetPreTranslatedText(CLanguageHandler.GetLanguageFolder(), langId);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Builds the list from the CDataBuffer UM-group and centralized-VM buffers plus the base-class
    /// VM groups. Unlike the server variant, it stores the choice as the formatted entry text in
    /// the "VM" option column.
    /// </summary>
    internal class PBXVoiceMailGroup : VoiceMailGroupBase
    {
        /// <summary>
        /// A static list separate from the one in ServerVoiceMailsGroup, shared by all
        /// PBXVoiceMailGroup instances.
        /// </summary>
        private static List<VoiceMailGroup> _vmGroupList;

        /// <summary>
        /// Initializes a list contains VoiceMailGroup object
        /// </summary>
        public override void InitializeVoiceMailGroupList()
        {
            // The order matters: the first entry becomes the default when the stored choice is not
            // found.
            _vmGroupList.AddRange(LoadUMGroupList());
            _vmGroupList.AddRange(LoadVMGroupList());
            _vmGroupList.AddRange(LoadCVMGroupList());

            VoiceMailDataVerification();
        }

        /// <summary>
        /// When the user has not entered a voice mail manually, an empty list stores an empty
        /// choice. If the list is not empty and the stored value is not found in it, the first
        /// entry is saved as the choice.
        /// </summary>
        private void VoiceMailDataVerification()
        {
            // Update the value within the database table according to item selected.
            if (!GlobalData.CData.bIsOwnVM)
            {

                // if voice mail group doesn't contain any individual voiceMailNumber, queue Number or Department group or voice mail group
                if (_vmGroupList.Count == 0)
                {
                    // An empty string is accepted by SaveVoiceMailToDatabase; it returns false
                    // only for null, a failed Find or a failed update.
                    if (!SaveVoiceMailToDatabase(string.Empty))
                    {
                        LoggerIF.CErrorLog.writeError("[InitializeVoiceMailGroupList]Fail to update Options table");
                    }
                    return;
                }

                // The stored "VM" text, read from row 0 of dtblOption, must match an entry for the
                // current choice to be kept.
                string vmDbValue = LoadSelectedVmData();

                VoiceMailGroup tmp;
                if (!TryGetVoiceMailGroup(vmDbValue, out tmp))
                {
                    // Example: a stored value no longer offered makes the first UM group, or else
                    // the first VM or CVM entry, the new choice.
                    if (!SaveVoiceMailToDatabase(VoiceMailController.Format(_vmGroupList[0])))
                    {
                        LoggerIF.CErrorLog.writeError("[InitializeVoiceMailGroupList]Fail to update Options table");
                    }
                }
            }
            else
            {
                ManualInputVerification();
            }
        }

        private void ManualInputVerification()
        {
            if (!CWrapManager.Find(1, DBTBL_INTEGER.db_option))
            {
                return;
            }

            // This part is for configuration file. If user input VM by themselve
            string vmExtension = CWrapManager.Get("VM_VMGExtension").ToString();

            VoiceMailGroup vmGroup;
            if (!string.IsNullOrEmpty(vmExtension) && TryGetVoiceMailGroup(vmExtension, out vmGroup))
            {
                // The stored form is VoiceMailController.Format of the group, the same form that
                // VoiceMailDataVerification saves and compares.
                CWrapManager.Set("VM", VoiceMailController.Format(vmGroup));
                CWrapManager.Set("VM_VMGExtension", string.Empty);
                CWrapManager.Set("VM_IsOwnVM", false);
                GlobalData.CData.bIsOwnVM = false;
                if (!CWrapManager.UpdateTable(DBTBL_INTEGER.db_option))
                {
                    LoggerIF.CErrorLog.writeError("[ManualInputVerification]Fail to update Options table");
                }
            }
        }

        /// <summary>
        /// Returns false for a null value, a failed Find or a failed update, and true once the
        /// table update succeeds.
        /// </summary>
        private bool SaveVoiceMailToDatabase(string value)
        {
            if (value == null)
            {
                return false;
            }

            if (!CWrapManager.Find(1, DBTBL_INTEGER.db_option))
            {
                return false;
            }

            // Set value
            CWrapManager.Set("VM", value);
            if (!CWrapManager.UpdateTable(DBTBL_INTEGER.db_option))
            {
                LoggerIF.CErrorLog.writeError("[SetOptionDatabase]Fail to update Options table");
                return false;
            }

            return true;
        }

        private List<VoiceMailGroup> LoadUMGroupList()
        {
            List<VoiceMailGroup> umGroupList = new List<VoiceMailGroup>();
            // A null buffer gives an empty list rather than an exception.
            if (CDataBuffer.lstUMGroupList == null)
            {
                return umGroupList;
            }

            foreach (var umGroup in CDataBuffer.lstUMGroupList)
            {
                // Groups without a dialing number cannot be selected, so they are skipped.
                if (string.IsNullOrEmpty(umGroup.dialingNumber))
                {
                    continue;
                }

                VoiceMailGroup vmGroup = new VoiceMailGroup();
                vmGroup.DialingNumber = umGroup.dialingNumber;
                vmGroup.MemberName = umGroup.memberName;
                vmGroup.Type = VoiceMailController.VoiceMailType.UMGroup;
                umGroupList.Add(vmGroup);
            }
            return umGroupList;
        }

        private List<VoiceMailGroup> LoadCVMGroupList()
        {
            List<VoiceMailGroup> cvmGroupList = new List<VoiceMailGroup>();
            if (CDataBuffer.lstGetCentralizedVMList == null)
            {
                return cvmGroupList;
            }

            foreach (var cvmGroup in CDataBuffer.lstGetCentralizedVMList)
            {
                // The device field serves as the dialing number, so entries without a device are
                // skipped.
                if (string.IsNullOrEmpty(cvmGroup.device))
                {
                    continue;
                }

                VoiceMailGroup vmGroup = new VoiceMailGroup();
                vmGroup.DialingNumber = cvmGroup.device;
                vmGroup.MemberName = cvmGroup.vmName;
                vmGroup.Type = VoiceMailController.VoiceMailType.CentralizeVM;
                cvmGroupList.Add(vmGroup);
            }
            return cvmGroupList;
        }


        public PBXVoiceMailGroup()
        {
            // Creates the shared list only once; later instances reuse the existing one with its
            // current entries.
            if (_vmGroupList == null)
            {
                _vmGroupList = new List<VoiceMailGroup>();
            }
        }

        public override List<VoiceMailGroup> VoiceMailGroupList
        {
            get
            {
                return _vmGroupList;
            }
        }

        /// <summary>
        /// Gets vm number from database.
        /// </summary>
        /// <returns>The vm number.</returns>
        public override string LoadSelectedVmData()
        {
            // Reads the "VM" column of the first option row; a missing table or no rows gives an
            // empty string.
            try
            {
                if (CDataBuffer.dtblOption == null)
                {
                    return string.Empty;
                }
                if (CDataBuffer.dtblOption.Rows == null || CDataBuffer.dtblOption.Rows.Count <= 0)
                {
                    return string.Empty;
                }
                // A DBNull value passes this test and its ToString gives an empty string; a
                // missing "VM" column throws, and the catch below logs it and returns empty.
                if (CDataBuffer.dtblOption.Rows[0]["VM"] == null)
                {
                    return string.Empty;
                }

                string value = CDataBuffer.dtblOption.Rows[0]["VM"].ToString();
                return value;
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError(string.Format("[PBXVoiceMailGroup-GetSelectedVmOption] {0}", ex.Message));
            }

            return string.Empty;
        }
    }
}
