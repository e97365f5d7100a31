using System;
using System.Data;
using System.IO;

namespace LanguageController
{
    /// <summary>
    /// The one language of the running program. Texts are asked for by their English wording and
    /// come back translated when the loaded language file holds them, else in English.
    /// </summary>
    public class LanguageControllerMain
    {
        private static LanguageControllerMain m_Instance = null;
        private LanguageDataManager m_DataManager = new LanguageDataManager();
        private string m_strLanguageFolder = string.Empty;

        public static LanguageControllerMain GetInstance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LanguageControllerMain();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Folder of the preset language files, one "&lt;language&gt;.lang" each.
        /// </summary>
        public void SetLanguageFolderPath(string strFolder)
        {
            m_strLanguageFolder = strFolder ?? string.Empty;
        }

        /// <summary>
        /// Loads a preset language by its name (as ConvertSelectedLanguage gives it). An empty
        /// name, English or a missing file gives English.
        /// </summary>
        public void InitPreLanguage(string strLanguage)
        {
            if (string.IsNullOrEmpty(strLanguage) || strLanguage == ConvertSelectedLanguage(LanguageDataManager.AvailableLanguage.EN_UK))
            {
                m_DataManager.Clear();
                return;
            }
            m_DataManager.Load(Path.Combine(m_strLanguageFolder, strLanguage + LanguageDataManager.FILE_EXTENSION));
        }

        /// <summary>
        /// Loads an additional language from a file the user chose.
        /// </summary>
        public void InitAddLanguage(string strPath)
        {
            m_DataManager.Load(strPath);
        }

        public string GetText(string strEnglish)
        {
            return m_DataManager.GetText(strEnglish, LanguageDataManager.AvailableCategory.Menu);
        }

        public string GetText(string strEnglish, LanguageDataManager.AvailableCategory category)
        {
            return m_DataManager.GetText(strEnglish, category);
        }

        /// <summary>
        /// The name of a preset language, which is also its file name without ".lang".
        /// </summary>
        public string ConvertSelectedLanguage(LanguageDataManager.AvailableLanguage language)
        {
            if (language == LanguageDataManager.AvailableLanguage.ZH_CHS)
            {
                return "ZH-CHS";
            }
            return language.ToString();
        }

        /// <summary>
        /// All texts of a preset language file: column 0 the translation, column 1 the English
        /// text. Empty when the file is missing or unreadable.
        /// </summary>
        public DataRow[] GetPreTranslatedText(string strFolder, string strLanguage)
        {
            try
            {
                string strPath = Path.Combine(strFolder, strLanguage + LanguageDataManager.FILE_EXTENSION);
                if (File.Exists(strPath))
                {
                    return LanguageDataManager.ReadLanguageFile(strPath).Select();
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[LanguageControllerMain - GetPreTranslatedText] " + ex.Message);
            }
            return new DataRow[0];
        }
    }
}
