using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace LanguageController
{
    /// <summary>
    /// Reads a language file and holds its translations. A language file is XML:
    /// &lt;Language&gt;&lt;Item Category="Menu"&gt;&lt;Text&gt;translated&lt;/Text&gt;&lt;English&gt;English&lt;/English&gt;&lt;/Item&gt;...&lt;/Language&gt;,
    /// Category being one of AvailableCategory (Menu when left out).
    /// </summary>
    public class LanguageDataManager
    {
        public enum AvailableLanguage
        {
            EN_UK, ES, FR, PT, DE, IT, UK, RU, ZH_CHS, DUT, POL, CRO, HUN, CZE
        }

        public enum AvailableCategory
        {
            Menu,
            Chat
        }

        public const string FILE_EXTENSION = ".lang";

        private Dictionary<string, string> m_Translations = new Dictionary<string, string>();

        /// <summary>
        /// Reads a language file into a table whose columns are Text (the translation), English
        /// and Category, in that order.
        /// </summary>
        public static DataTable ReadLanguageFile(string strPath)
        {
            DataTable dtLanguage = new DataTable("Item");
            dtLanguage.Columns.Add("Text", typeof(string));
            dtLanguage.Columns.Add("English", typeof(string));
            dtLanguage.Columns.Add("Category", typeof(string));

            XmlDocument doc = new XmlDocument();
            doc.Load(strPath);
            foreach (XmlNode item in doc.DocumentElement.ChildNodes)
            {
                XmlElement element = item as XmlElement;
                if (element == null) continue;
                XmlNode text = element["Text"];
                XmlNode english = element["English"];
                if (text == null || english == null) continue;
                string category = element.HasAttribute("Category") ? element.GetAttribute("Category") : AvailableCategory.Menu.ToString();
                dtLanguage.Rows.Add(text.InnerText, english.InnerText, category);
            }
            return dtLanguage;
        }

        /// <summary>
        /// Replaces the translations with those of the file. A file that cannot be read leaves
        /// no translation, so every text stays English.
        /// </summary>
        public bool Load(string strPath)
        {
            Dictionary<string, string> translations = new Dictionary<string, string>();
            bool bRet = false;
            try
            {
                if (!string.IsNullOrEmpty(strPath) && File.Exists(strPath))
                {
                    foreach (DataRow row in ReadLanguageFile(strPath).Rows)
                    {
                        translations[Key(row["Category"].ToString(), row["English"].ToString())] = row["Text"].ToString();
                    }
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[LanguageDataManager - Load] " + strPath + " " + ex.Message);
            }
            m_Translations = translations;
            return bRet;
        }

        /// <summary>
        /// Forgets every translation: English only.
        /// </summary>
        public void Clear()
        {
            m_Translations = new Dictionary<string, string>();
        }

        /// <summary>
        /// The translation of the English text, or the English text itself when there is none.
        /// </summary>
        public string GetText(string strEnglish, AvailableCategory category)
        {
            string strText;
            if (strEnglish != null && m_Translations.TryGetValue(Key(category.ToString(), strEnglish), out strText) && !string.IsNullOrEmpty(strText))
            {
                return strText;
            }
            return strEnglish;
        }

        private static string Key(string category, string english)
        {
            return category + "\n" + english;
        }
    }
}
