/*
 * Remembers, for each file-browse dialog, the folder a user last opened a file from, and supplies
 * a starting folder for the next dialog. The enum names each dialog, and OpenFilePathColumnName
 * maps it to a column of the app-info table. UpdateLastOpenFilePath writes that column through
 * CWrapManager, while GetLastOpenFilePath reads it from the first row of CDataBuffer.dtblAppInfo.
 * When nothing is stored or the read fails, OpenFileDialogDefaultPath gives a fixed folder per
 * dialog. GetLastOpenRingFilePath prefers the folder of an already chosen ring file over the
 * stored one.
 */
using System;

namespace CA.Common
{
    public class CLastFileOpenPathHelper
    {
        /// <summary>
        /// Each member identifies one dialog; all but ImportExportBrowseXMLCSVFile have a stored
        /// column in OpenFilePathColumnName.
        /// </summary>
        public enum eOpenFileBrowser
        {
            FunctionListOptionIcon
            , AddModifyContactPopUpImageFile
            , AddModifyContactPopUpRingFile
            , OptionBrowseLanguageFile
            , OptionBrowseRingDoorphoneFile
            , OptionBrowseRingOutsideFile
            , OptionBrowseRingIntercomFile
            , OptionBrowseRingSensorFile
            , ImportExportBrowseXMLCSVFile
        }

        public CLastFileOpenPathHelper()
        {
        }

        /// <summary>
        /// Created on first access of GetInstance and then shared; the class keeps no instance
        /// state, so instances made with the public constructor behave the same.
        /// </summary>
        static CLastFileOpenPathHelper m_This = null;
        public static CLastFileOpenPathHelper GetInstance
        {
            get
            {
                if (null == m_This)
                {
                    m_This = new CLastFileOpenPathHelper();
                }
                return m_This;
            }
        }

        public void UpdateLastOpenFilePath(eOpenFileBrowser eOpenFileType, string strValue)
        {
            try
            {
                bool bFind;
                // The column is written only when Find with key 1 on the app-info table succeeds;
                // Set names no row, so it depends on this Find, and when Find fails nothing is
                // written and nothing is logged.
                bFind = CA.DataBase.CWrapManager.Find(1, Main.CEnum.DBTBL_INTEGER.db_appInfo);
                if (bFind)
                {
                    CA.DataBase.CWrapManager.Set(OpenFilePathColumnName(eOpenFileType), strValue);
                    CA.DataBase.CWrapManager.UpdateTable(Main.CEnum.DBTBL_INTEGER.db_appInfo);
                }
            }
            catch (Exception ex)
            {
                // Database errors are logged and swallowed, so callers get no sign that the path
                // was not saved.
                LoggerIF.CErrorLog.writeError("[CLastFileOpenPathHelper][UpdateLastOpenFilePath] " + ex.Message);
            }
        }

        public string GetLastOpenFilePath(eOpenFileBrowser eOpenFileType)
        {
            string strReturn = string.Empty;
            try
            {
                // Reads the buffered copy of the first app-info row rather than going through
                // CWrapManager; an empty table throws here, which is caught and leads to the
                // default path.
                System.Data.DataRow dr = Main.CDataBuffer.dtblAppInfo.Rows[0];
                // A DBNull value turns into an empty string and also falls through to the default;
                // for ImportExportBrowseXMLCSVFile the column name is empty, so the lookup throws
                // and the user's Personal folder is used instead.
                strReturn = dr[OpenFilePathColumnName(eOpenFileType)].ToString();
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CLastFileOpenPathHelper][UpdateLastOpenFilePath] " + ex.Message);
            }

            // Default File Open
            if (strReturn == string.Empty)
            {
                strReturn = OpenFileDialogDefaultPath(eOpenFileType);
            }

            return strReturn;
        }

        /// <summary>
        /// File Open Dialog Default Path (저장된 경로를 못찾았을때)
        /// </summary>
        /// <param name="eOpenFileType"></param>
        /// <returns></returns>
        public string OpenFileDialogDefaultPath(eOpenFileBrowser eOpenFileType)
        {
            string strReturn = string.Empty;
            try
            {

                // The contact image, contact ring and function-list icon dialogs share the
                // configured default path; the language dialog starts in a Language folder under
                // the current directory; the four ring dialogs share a sound folder under the
                // start-up path; import/export starts in the Personal folder. There is no default
                // case, so an unlisted value returns an empty string.
                switch (eOpenFileType)
                {
                    case eOpenFileBrowser.AddModifyContactPopUpImageFile:
                        strReturn = CA.DataBase.CDB_SETTING.m_defaultPath;
                        break;
                    case eOpenFileBrowser.AddModifyContactPopUpRingFile:
                        strReturn = CA.DataBase.CDB_SETTING.m_defaultPath;
                        break;
                    case eOpenFileBrowser.FunctionListOptionIcon:
                        strReturn = CA.DataBase.CDB_SETTING.m_defaultPath;
                        break;
                    case eOpenFileBrowser.OptionBrowseLanguageFile:
                        // Uses the process's current directory, which can differ from the start-up
                        // path used for the ring sounds below.
                        strReturn = System.IO.Directory.GetCurrentDirectory() + @"\Language";
                        break;
                    case eOpenFileBrowser.OptionBrowseRingDoorphoneFile:
                    case eOpenFileBrowser.OptionBrowseRingOutsideFile:
                    case eOpenFileBrowser.OptionBrowseRingIntercomFile:
                    case eOpenFileBrowser.OptionBrowseRingSensorFile:
                        strReturn = CLanguageHandler.GetAppStartUpPath() + @"\sound";
                        break;
                    case eOpenFileBrowser.ImportExportBrowseXMLCSVFile:
                        strReturn = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                }
            }
            catch (Exception ex)
            {
                LoggerIF.CErrorLog.writeError("[CLastFileOpenPathHelper][OpenFileDialogDefaultPath] " + ex.Message);
            }

            return strReturn;

        }



        
        /// <param name="eOpenFileType"></param>
        /// <returns></returns>
        public string OpenFilePathColumnName(eOpenFileBrowser eOpenFileType)
        {
            string strReturn = string.Empty;
            // Most column names equal the enum name; FunctionListOptionIcon maps to
            // FunctionListOptionBrowseIcon, and ImportExportBrowseXMLCSVFile has no case, leaving
            // the result empty.
            switch (eOpenFileType)
            {
                case eOpenFileBrowser.AddModifyContactPopUpImageFile:
                    strReturn = "AddModifyContactPopUpImageFile";
                    break;
                case eOpenFileBrowser.AddModifyContactPopUpRingFile:
                    strReturn = "AddModifyContactPopUpRingFile";
                    break;
                case eOpenFileBrowser.FunctionListOptionIcon:
                    strReturn = "FunctionListOptionBrowseIcon";
                    break;
                case eOpenFileBrowser.OptionBrowseLanguageFile:
                    strReturn = "OptionBrowseLanguageFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingDoorphoneFile:
                    strReturn = "OptionBrowseRingDoorphoneFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingOutsideFile:
                    strReturn = "OptionBrowseRingOutsideFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingIntercomFile:
                    strReturn = "OptionBrowseRingIntercomFile";
                    break;
                case eOpenFileBrowser.OptionBrowseRingSensorFile:
                    strReturn = "OptionBrowseRingSensorFile";
                    break;
            }

            return strReturn;
        }


        /// <summary>
        /// 예외 RingFile - 저장된 경로의 디렉토리명이 없는경우 RingFile 설정 경로 옆에 Ring画像ファイル 으로 지정된경로가 리턴됨;;
        /// </summary>
        /// <param name="eOpenFileType"></param>
        /// <returns></returns>
        public string GetLastOpenRingFilePath(string strRingFile, eOpenFileBrowser eOpenFileType)
        {
            string strReturn = string.Empty;
            string strTemp = string.Empty;
            try
            {
                // The assignment inside the condition runs only for a non-empty ring file, because
                // && short-circuits, and keeps the directory for the branch below. For example
                // "C:\sound\door.wav" yields "C:\sound", while a bare "door.wav" gives an empty
                // directory and falls back to the stored or default path.
                if (false == string.IsNullOrEmpty(strRingFile) && false == (strTemp = System.IO.Path.GetDirectoryName(strRingFile)).Equals(""))
                {
                    strReturn = strTemp;
                }
                else
                {
                    strReturn = GetLastOpenFilePath(eOpenFileType);
                }
            }
            catch (Exception ex)
            {
                // A failure while parsing the ring file path is logged and leaves the result empty
                // rather than using the default path.
                LoggerIF.CErrorLog.writeError("[CLastFileOpenPathHelper][UpdateLastOpenRingFilePath] " + ex.Message);
            }

            return strReturn;
        }

    }
}
