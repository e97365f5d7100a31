/*
 * Singleton that finds language files, records the chosen one in a per-user setting file, holds
 * the loaded strings and pushes them onto registered controls. ScanFiles maps each .lang file's
 * Language value to its file name and writes that map into the setting file. ChangeLanguage picks
 * a file from that map or from the stored Default, saves the choice, loads the file into
 * mHTLanguage and refreshes registered controls. AddControl and RemoveControl return
 * LanguageFileNotLoad until a load has read the setting file. One shared DataManager serves all
 * file access, and each Startup call selects the file that later Retrieve and Input calls act on.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;

namespace VMA
{
	/// <summary>
	/// LanguageController is the core control of Language Control Module.
	/// </summary>
	public class LanguageController
	{
        /// <summary>
        /// The single instance, created by the Instance getter on first use.
        /// </summary>
        protected static LanguageController mInstance;
        

        // the value of HashTable (mHTControl) is object-type, 
        // because the value of each key has following two possible types:
        // 1. Control
        // 2. ArrayList (that includes more than one controls)
		private Hashtable mHTControl;
        /// <summary>
        /// Loaded entries of the current language file. Retrieves(category, key) expects a nested
        /// Hashtable under a category name, while Retrieves(key) and Update read a top-level value
        /// directly.
        /// </summary>
        private Hashtable mHTLanguage;
		// Language File Name
		private string mLanguageFile;
        // Language Setting File Name
		private string mLanguageSetting = "setting.lang";
		/// <summary>
		/// True once ChangeLanguage has read the setting file. After that, Load no longer runs
		/// ScanFiles, and control registration is allowed.
		/// </summary>
		private bool mLanguageFileLoad;
		private ArrayList mControlList;
        // Default Language
		private string mDefault  = "English-US";
		// Language File Directory
		private string mDirecory = Application.StartupPath + @"\Data";
		/// <summary>
		/// Per-user application data folder. The constructor puts it in front of mLanguageSetting,
		/// so the setting file lives here, while the .lang files are read from mDirecory.
		/// </summary>
		private string mLanguageSettingDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\VM Assistant\\\\";
        // Private DataManager
		private DataManager mDataManager;
        /// <summary>
        /// Shared scratch builder for paths. Each use resets Length to 0 after ToString, so the
        /// next path starts empty.
        /// </summary>
        private StringBuilder mSbuilder;

        private LanguageController()
        {
            mHTControl = new Hashtable();
            mHTLanguage = new Hashtable();
            mDataManager = new DataManager();
            mControlList = new ArrayList();

            mSbuilder = new StringBuilder();
            mSbuilder.Append(this.mLanguageSettingDir);
            mSbuilder.Append(this.mLanguageSetting);
            // From here on mLanguageSetting holds the full path. ScanFiles still compares
            // directory entries against the bare literal name.
            this.mLanguageSetting = mSbuilder.ToString();
            mSbuilder.Length = 0;
        }

        ~LanguageController()
        {
            this.mHTControl.Clear();
            this.mHTControl = null;
            this.mHTLanguage.Clear();
            this.mHTLanguage = null;
            this.mControlList.Clear();
            this.mControlList = null;
        }

        /// <summary>
        /// Lazy singleton accessor used by every public static method.
        /// </summary>
        protected static LanguageController Instance
        {
            get 
            {
                if (mInstance == null) 
                {
                    mInstance = new LanguageController();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Load default language file.
        /// </summary>
        /// <returns>[Error Code] 
        /// <blockquote><c>LanguageFileNotExists</c> 
        /// (Language File does not exist.)</blockquote>
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Loading language file successfully.)</blockquote></returns>
        private ELCResponseCode Loads()
        {
            ELCResponseCode rc;
            // Only a load before the setting file has been read scans the Data folder; later loads
            // go straight to ChangeLanguage.
            if (!mLanguageFileLoad) 
            {
                rc = ScanFiles();
                if (rc != ELCResponseCode.Succeed) 
                {
                    return rc;
                }
            }
            // "Default" selects the file stored as Default in the setting file, or the mDefault
            // language when none is stored.
            rc = ChangeLanguage("Default");
            return rc;
        }

        /// <summary>
        /// Load language packages.
        /// </summary>
        /// <param name="inLanguage">[in]Specify which kind of 
        /// language packages to load.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>LanguageFileNotExists</c> 
        /// (Language File does not exist.)</blockquote> 
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Loading language file successfully.)</blockquote></returns>        
        public static ELCResponseCode Load(string inLanguage)
        {
            return Instance.Loads(inLanguage);
        }

        /// <summary>
        /// Load language packages.
        /// </summary>
        /// <param name="inLanguage">[in]Specify which kind of 
        /// language packages to load.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>LanguageFileNotExists</c> 
        /// (Language File does not exist.)</blockquote> 
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Loading language file successfully.)</blockquote></returns>        
        private ELCResponseCode Loads(string inLanguage)
        {
            ELCResponseCode rc;
            if (!mLanguageFileLoad) 
            {
                rc = ScanFiles();
                if (rc != ELCResponseCode.Succeed)
                {
                    return rc;
                }
            }
            // Any other name must be a key of the setting file's Language map, which means the
            // Language value found in one of the files.
            rc = ChangeLanguage(inLanguage);
            return rc;
        }

        /// <summary>
        /// Load default language packages.
        /// </summary>
        /// <returns>[Error Code] 
        /// <blockquote><c>LanguageFileNotExists</c> 
        /// (Language File does not exist.)</blockquote> 
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Loading language file successfully.)</blockquote></returns>        
        public static ELCResponseCode Load()
        {
            return Instance.Loads();
        }

        /// <summary>
        /// Pre-load all language packages.
        /// </summary>
        /// <returns>[Error Code] 
        /// <blockquote><c>Error</c> 
        /// (Error.)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Pre-loading all language packages successfully.)</blockquote></returns>        
        private ELCResponseCode ScanFiles()
        {
            // Without the Data folder nothing is scanned and Error is returned, which stops Load
            // before any language is chosen.
            if (Directory.Exists(mDirecory))
            {
                Hashtable h_inHashTable = new Hashtable();
                Hashtable h_outHashtable = new Hashtable();

                DirectoryInfo TheFolder = new DirectoryInfo(mDirecory);
                //遍历文件，显示文件夹下所有的lang文件  
                foreach (FileInfo NextFile in TheFolder.GetFiles("*.lang"))
                {
                    // Skips the setting file's bare name if such a file is also in the Data
                    // folder.
                    if (NextFile.Name != "setting.lang")
                    {
                        mSbuilder.Append(mDirecory);
                        mSbuilder.Append("\\");
                        mSbuilder.Append(NextFile.Name);
                        // Startup points the shared DataManager at this file, and the Retrieve
                        // right after reads its Language entry into h_inHashTable.
                        this.mDataManager.Startup(mSbuilder.ToString());
                        mSbuilder.Length = 0;
                        this.mDataManager.Retrieve(h_inHashTable, "Language");

                        // Builds Language as a map from language value to file name. Hashtable.Add
                        // throws if two files report the same Language value, or if a file has no
                        // Language entry and the key is null.
                        Hashtable h_IsHashtable = h_outHashtable["Language"] as Hashtable;
                        if (h_IsHashtable == null)
                        {
                            h_IsHashtable = new Hashtable();
                        }

                        h_IsHashtable.Add(h_inHashTable["Language"], NextFile.Name);

                        // Remove then Add puts the updated map back under Language in the outer
                        // table.
                        h_outHashtable.Remove("Language");

                        h_outHashtable.Add("Language", h_IsHashtable);

                        // Cleared so the next file's read starts empty.
                        h_inHashTable.Clear();
                    }
                }

                // Switches DataManager to the setting file, asks it to delete the Language record,
                // then writes the map built above.
                this.mDataManager.Startup(mLanguageSetting);
                this.mDataManager.Input(EDMInputMode.Delete, "Language", null);
                this.mDataManager.Input(EDMInputMode.Write, h_outHashtable);

                h_inHashTable.Clear();
                h_inHashTable = null;

                h_outHashtable.Clear();
                h_outHashtable = null;
            }
            else
            {
                return ELCResponseCode.Error;
            }
            return ELCResponseCode.Succeed;
        }

        /// <summary>
        /// Register controls needing translating. 
        /// </summary>
        /// <param name="inKey">[in]The key of translating controls.</param>
        /// <param name="inControl">[in]The instance of translating controls.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>ControlExists</c> 
        /// (Control does already exist.)</blockquote>
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>LanguageFileNotLoad</c> 
        /// (Language File was not load.)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Register controls successfully.)</blockquote></returns> 
        public static ELCResponseCode AddControl(string inKey, Control inControl)
        {
            return Instance.AddControls(inKey, inControl);
        }

        /// <summary>
        /// Register controls needing translating. 
        /// </summary>
        /// <param name="inKey">[in]The key of translating controls.</param>
        /// <param name="inControl">[in]The instance of translating controls.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>ControlExists</c> 
        /// (Control does already exist.)</blockquote>
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>LanguageFileNotLoad</c> 
        /// (Language File was not load.)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Register controls successfully.)</blockquote></returns> 
        private ELCResponseCode AddControls(string inKey, Control inControl)
        {
            // A key maps to one Control, or to an ArrayList once a second, different control
            // shares the key. Registering the same control twice returns ControlExists.
            ELCResponseCode rc = ELCResponseCode.Succeed;
            if (mLanguageFileLoad)
            {
                if (!mHTControl.Contains(inKey))
                {
                    mHTControl.Add(inKey, inControl);
                }
                else
                {
                    Control c_temp = mHTControl[inKey] as Control;
                    if (c_temp != null)
                    {
                        if (c_temp.Equals(inControl))
                        {
                            return ELCResponseCode.ControlExists;
                        }
                        else
                        {
                            // Second control on a key: the single Control entry is replaced by a
                            // list holding both.
                            ArrayList a_temp = new ArrayList();
                            mHTControl.Remove(inKey);
                            a_temp.Add(c_temp);
                            a_temp.Add(inControl);
                            mHTControl.Add(inKey, a_temp);
                        }
                    }
                    else 
                    {
                        ArrayList a_temp = mHTControl[inKey] as ArrayList;
                        if (a_temp != null)
                        {
                            if (a_temp.Contains(inControl))
                            {
                                return ELCResponseCode.ControlExists;
                            }
                            else
                            {
                                a_temp.Add(inControl);
                            }
                        }
                        else
                        {
                            // The key holds neither a Control nor an ArrayList.
                            return ELCResponseCode.Error;
                        }
                    }
                }
                // The new or extended registration is translated at once. If the key is missing
                // from the loaded language, Update returns Error, but the control stays
                // registered.
                rc = UpdateControl(inKey);
            }
            else
            {
                return ELCResponseCode.LanguageFileNotLoad;
            }
            return rc;
        }

        /// <summary>
        /// Remove a translating control from register controls list. 
        /// </summary>
        /// <param name="inKey">[in]The key of translating controls.</param>
        /// <param name="inControl">[in]The instance of translating controls.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>ControlNotExists</c> 
        /// (Control does not exist.)</blockquote>
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>LanguageFileNotLoad</c> 
        /// (Language File was not load.)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Remove a control successfully.)</blockquote></returns> 
        public static ELCResponseCode RemoveControl(string inKey, Control inControl)
        {
            return Instance.RemoveControls(inKey, inControl);
        }

        /// <summary>
        /// Remove a translating control from register controls list. 
        /// </summary>
        /// <param name="inKey">[in]The key of translating controls.</param>
        /// <param name="inControl">[in]The instance of translating controls.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>ControlNotExists</c> 
        /// (Control does not exist.)</blockquote>
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>LanguageFileNotLoad</c> 
        /// (Language File was not load.)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Remove a control successfully.)</blockquote></returns> 
        private ELCResponseCode RemoveControls(string inKey, Control inControl)
        {
            if (mLanguageFileLoad)
            {
                if (!mHTControl.Contains(inKey))
                {
                    return ELCResponseCode.Error;
                }

                // When the key holds a single control, the whole entry is removed by key.
                Control c_temp = mHTControl[inKey] as Control;
                if (c_temp != null)
                {
                    mHTControl.Remove(inKey);
                }
                else
                {
                    ArrayList a_temp = mHTControl[inKey] as ArrayList;
                    if (a_temp != null)
                    {
                        if (a_temp.Contains(inControl))
                        {
                            a_temp.Remove(inControl);
                            // Removing the last control from a list also removes the key, so no
                            // empty list is left behind.
                            if (a_temp.Count == 0)
                            {
                                mHTControl.Remove(inKey);
                            }
                        }
                        else
                        {
                            return ELCResponseCode.ControlNotExists;
                        }
                    }
                    else
                    {
                        return ELCResponseCode.Error;
                    }
                }
            }
            else
            {
                return ELCResponseCode.LanguageFileNotLoad;
            }
            return ELCResponseCode.Succeed;
        }

        /// <summary>
        /// Get the text of language package.
        /// </summary>
        /// <param name="category">[in]The key of language category.</param>
        /// <param name="inKey">[in]The key of language item.</param>
        /// <returns>[String] 
        /// <blockquote>Text</blockquote></returns> 
        public static string Retrieve(string category, string inKey)
        {
            return Instance.Retrieves(category, inKey);
        }

        /// <summary>
        /// Get the text of language package.
        /// </summary>
        /// <param name="category">[in]The key of language category.</param>
        /// <param name="inKey">[in]The key of language item.</param>
        /// <returns>[String] 
        /// <blockquote>Text</blockquote></returns> 
        private string Retrieves(string category, string inKey)
        {
            // A single space, not an empty string, is the not-found result. CLanguageHelper tests
            // Trim() against empty to detect it.
            string rstr = " ";
            // The category must hold a nested Hashtable; any other value under that name counts as
            // not found.
            if (mHTLanguage.Contains((object)category) && mHTLanguage[(object)category].GetType().Equals(typeof(Hashtable)))
            {
                if (((Hashtable)mHTLanguage[category]).Contains(inKey))
                {
                    // Stored text goes through Regex.Unescape, so escape sequences such as \n in
                    // the file become the real characters.
                    rstr = Regex.Unescape(((Hashtable)mHTLanguage[category])[inKey].ToString());
                }
            }
            return rstr;
        }

        /// <summary>
        /// Get the text of language package.
        /// </summary>
        /// <param name="inKey">[in]The key of language item.</param>
        /// <returns>[String] 
        /// <blockquote>Text</blockquote></returns> 
        public static string Retrieve(string inKey)
        {
            return Instance.Retrieves(inKey);
        }

        /// <summary>
        /// Get the text of language package.
        /// </summary>
        /// <param name="inKey">[in]The key of language item.</param>
        /// <returns>[String] 
        /// <blockquote>Text</blockquote></returns> 
        private string Retrieves(string inKey)
        {
            string rstr = " ";
            // Top-level lookup with no category, unescaped the same way.
            if (mHTLanguage.Contains(inKey))
            {
                return Regex.Unescape(mHTLanguage[inKey].ToString());
            }
            return rstr;
        }

        public static string GetDefault()
        {
            return Instance.GetDefaults();
        }

        /// <summary>
        /// Finds the language name currently stored as Default. It reads the setting file, takes
        /// the Default file name, and searches the Language map for the entry with that file name.
        /// It returns null when the file, the Default record or a matching entry is missing.
        /// </summary>
        private string GetDefaults()
        {
            string returnValue = null;

            string temp = "";

            EDMResponseCode rc = this.mDataManager.Startup(this.mLanguageSetting);
            if (rc == EDMResponseCode.FileNotExists)
            {
                return returnValue;
            }


            string[] strArray = null;
            Hashtable inKeyList = new Hashtable();
            // Called with a null record list, unlike the Language-only read in ScanFiles; the code
            // below expects both Default and Language in the result.
            rc = mDataManager.Retrieve(inKeyList, strArray);
            if (rc == EDMResponseCode.RecordNotExists || rc == EDMResponseCode.Error)
            {
                return returnValue;
            }


            //根据Default文件名在其中寻找对应的value  
            if (inKeyList.Contains("Default"))
            {
                temp = inKeyList["Default"].ToString();
            }
            else
            {
                return returnValue;
            }

            //根据value找key  
            Hashtable hashLang = inKeyList["Language"] as Hashtable;
            if (hashLang != null)
            {
                foreach (DictionaryEntry de in hashLang)
                {
                    // Reverse lookup by value, because the map is keyed by language name; the
                    // first match wins.
                    if (de.Value.ToString() == temp)
                    {
                        returnValue = de.Key.ToString();
                        break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Change language file.
        /// </summary>
        /// <param name="inLanguage">[in]The key of translating language.</param>
        /// <returns>[Error Code] 
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>LanguageFileNotExists</c> 
        /// (Language File does not exist.)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Change language successfully.)</blockquote></returns> 
        private ELCResponseCode ChangeLanguage(string inLanguage)
        {
            // A missing setting file clears the loaded flag, so the next Load runs ScanFiles
            // again.
            EDMResponseCode rc = this.mDataManager.Startup(this.mLanguageSetting);
            if (rc == EDMResponseCode.FileNotExists)
            {
                this.mLanguageFileLoad = false;
                return ELCResponseCode.LanguageFileNotExists;
            }

            Hashtable h_temp = new Hashtable();
            string[] strArray = null;
            rc = mDataManager.Retrieve(h_temp, strArray);
            if (rc == EDMResponseCode.Error)
            {
                return ELCResponseCode.Error;
            }

            // Set before the choice below, so a later Error still leaves the flag true and
            // ScanFiles is skipped on the next Load.
            this.mLanguageFileLoad = true;

            // Default path: use the stored Default file name. If it is empty or absent, look up
            // mDefault in the Language map and store that file as Default.
            if (((string)inLanguage).Equals("Default"))
            {
                if (h_temp.Contains((string)inLanguage))
                {
                    this.mLanguageFile = h_temp[(string)inLanguage].ToString();
                    if (this.mLanguageFile == "")
                    {
                        Hashtable h_l = h_temp["Language"] as Hashtable;
                        if ( h_l != null)
                        {
                            try
                            {
                                // The Hashtable indexer returns null for a missing mDefault key,
                                // so ToString throws and the catch turns that into Error.
                                this.mLanguageFile = h_l[this.mDefault].ToString();
                                this.mDataManager.Input(EDMInputMode.Edit, "Default", this.mLanguageFile);
                            }
                            catch (Exception)
                            {
                                return ELCResponseCode.Error;
                            }
                        }
                        else
                        {
                            return ELCResponseCode.Error;
                        }
                    }
                }
                else
                {
                    // Writes an empty Default record before the Edit below stores the chosen file
                    // in it.
                    this.mDataManager.Input(EDMInputMode.Write, "Default", "");

                    Hashtable h_l = h_temp["Language"] as Hashtable;
                    if ( h_l != null)
                    {
                        try
                        {
                            this.mLanguageFile = h_l[this.mDefault].ToString();
                            this.mDataManager.Input(EDMInputMode.Edit, "Default", this.mLanguageFile);
                        }
                        catch (Exception)
                        {
                            return ELCResponseCode.Error;
                        }
                    }
                    else
                    {
                        return ELCResponseCode.Error;
                    }
                }
            }
            else
            {
                // Named language: it must be a key of the Language map. Its file becomes the new
                // Default, and the record is written fresh when Edit reports it missing.
                Hashtable h_l = h_temp["Language"] as Hashtable;
                if (h_l != null)
                {
                    if (h_l.Contains(inLanguage))
                    {
                        try
                        {
                            this.mLanguageFile = h_l[inLanguage].ToString();
                            EDMResponseCode edm_rc = this.mDataManager.Input(EDMInputMode.Edit, "Default", this.mLanguageFile);
                            if (edm_rc == EDMResponseCode.RecordNotExists)
                            {
                                this.mDataManager.Input(EDMInputMode.Write, "Default", this.mLanguageFile);
                            }
                        }
                        catch (Exception)
                        {
                            return ELCResponseCode.Error;
                        }
                    }
                    else
                    {
                        return ELCResponseCode.Error;
                    }
                }
                else 
                {
                    return ELCResponseCode.Error;
                }
            }
            // Loads the chosen file from the Data folder into mHTLanguage, replacing all earlier
            // entries.
            mSbuilder.Append(this.mDirecory);
            mSbuilder.Append("\\");
            mSbuilder.Append(this.mLanguageFile);
            rc = mDataManager.Startup(mSbuilder.ToString());
            mSbuilder.Length = 0;
            if (rc != EDMResponseCode.FileNotExists)
            {
                this.mHTLanguage.Clear();
                rc = mDataManager.Retrieve(mHTLanguage, strArray);
                if (rc == EDMResponseCode.Error)
                {
                    // A read error is reported as LanguageFileNotExists, the same as a missing
                    // file; mHTLanguage has already been cleared by this point.
                    return ELCResponseCode.LanguageFileNotExists;
                }
            }
            else
            {
                return ELCResponseCode.LanguageFileNotExists;
            }

            // Every registered key is translated again. The first failing key stops the loop, and
            // its Error is returned.
            ELCResponseCode returnValue = UpdateControl();
            return returnValue;
        }

        public static string[] AvailableLanguage()
        {
            return Instance.AvailableLanguages();
        }

        /// <summary>
        /// Rescans the Data folder, then returns the keys of the Language map, which are the files'
        /// Language values, in Hashtable order. Returns null when the setting file or the Language
        /// record is missing.
        /// </summary>
        private string[] AvailableLanguages()
        {
            ScanFiles();

            string[] returnValue = null;

            ScanFiles();

            EDMResponseCode rc = this.mDataManager.Startup(this.mLanguageSetting);
            if (rc == EDMResponseCode.FileNotExists)
            {
                return returnValue;
            }

            Hashtable h_temp = new Hashtable();
            rc = mDataManager.Retrieve(h_temp, "Language");
            if (rc == EDMResponseCode.RecordNotExists || rc == EDMResponseCode.Error)
            {
                return returnValue;
            }

            Hashtable h_l = h_temp["Language"] as Hashtable;
            if (h_l != null)
            {
                returnValue = new string[h_l.Count];
                int i = 0;

                foreach (DictionaryEntry de in h_l)
                {
                    returnValue[i] = de.Key.ToString();
                    i++;
                }
            }

            return returnValue;

        }

        /// <summary>
        /// Update the registed controls. 
        /// </summary>
        /// <param name="inKey">[in]The keys of translating controls.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote>
        /// <blockquote><c>Succeed</c>
        /// (Update the registed control successfully.)</blockquote></returns> 
        private ELCResponseCode UpdateControl(params string[] inKey)
        {
            ELCResponseCode returnVaule = ELCResponseCode.Succeed;
            // An empty key list refreshes every registration; otherwise only the given keys are
            // refreshed.
            if (inKey.Length == 0)
            {
                foreach (DictionaryEntry obj in mHTControl)
                {
                    returnVaule = Update(obj.Value, (string)obj.Key);
                    if (returnVaule != ELCResponseCode.Succeed)
                    {
                        break;
                    }
                }
            }
            else
            {
                foreach (string str in inKey)
                {
                    // A key with no registration gives a null object, which Update reports as
                    // Error.
                    returnVaule = Update(mHTControl[str], str);
                    if (returnVaule != ELCResponseCode.Succeed)
                    {
                        break;
                    }
                }
            }
            return returnVaule;
        }

        /// <summary>
        /// Update the one of registed control. 
        /// </summary>
        /// <param name="inObj">[in]The object of translating controls.</param>
        /// <param name="inKey">[in]The key of translating controls.</param> 
        /// <returns>[Error Code] 
        /// <blockquote><c>Succeed</c> 
        /// (Update a control successfully.)</blockquote> 
        /// <blockquote><c>Error</c> 
        /// (Error)</blockquote></returns> 
        private ELCResponseCode Update(object inObj, string inKey)
        {
            // A failed lookup, such as inKey missing from mHTLanguage, throws in ToString and is
            // returned as Error.
            try
            {
                ArrayList a_temp = inObj as ArrayList;
                if (a_temp != null)
                {
                    // List entries that are not Controls are skipped.
                    for (int i = 0; i < a_temp.Count; ++i)
                    {
                        Control temp = a_temp[i] as Control;
                        if (temp != null)
                        {
                            // Every control under one key gets the same text, read from the
                            // top-level entry named by the key.
                            temp.Text = Regex.Unescape(mHTLanguage[inKey].ToString());
                        }
                    }
                }
                else
                {
                    Control temp = inObj as Control;
                    if (temp != null)
                    {
                        temp.Text = Regex.Unescape(mHTLanguage[inKey].ToString());
                    }
                    else
                    {
                        return ELCResponseCode.Error;
                    }
                }
            }
            catch (Exception)
            {
                return ELCResponseCode.Error;
            }
            return ELCResponseCode.Succeed;
        }
	}
}
