/*
 * Loads and saves three per-user settings files kept in one folder under the roaming
 * application-data directory: a client INI file, an application INI file and a small binary
 * password file. Each processor's constructor makes sure the folder exists, creates its data
 * object and calls ReadFile, so GetData has a filled object as soon as construction ends. The INI
 * readers keep every raw line in m_alFile, sort the lines under two known section headers into two
 * lists, and hand those lists to ExtractValues. WriteFile passes the new data and m_alFile to
 * GetArrayList, and the list it returns is written out line by line. When reading fails, defaults
 * are applied, and if the file is absent m_alFile is rebuilt from those defaults.
 */
using System;
using System.Collections;
using System.IO;

namespace VMA
{
    #region Client Initialize Value Processing Class
    /// <summary>
    /// Subclasses fill m_cFileData from their constructor through ReadFile, and callers fetch it
    /// with GetData; WriteFile replaces the held object with the one passed in before writing.
    /// </summary>
    abstract class CFileProcessor
    {
        #region Data Members
        /// <summary>
        /// Stays null until a subclass constructor assigns its own data type and reads into it.
        /// </summary>
        protected CFileData m_cFileData = null;
        #endregion

        #region  Methods
        /// <summary>
        /// 回傳讀寫檔案的記憶體位置
        /// </summary>
        /// <returns></returns>
        public CFileData GetData()
        {
            // Returns the held reference, which is whatever the constructor's ReadFile or the
            // latest WriteFile stored.
            return m_cFileData;
        }
        /// <summary>
        /// 當有改寫檔案需求時，所呼叫的檔案寫入方法
        /// </summary>
        /// <param name="cClientFileData">寫入檔案所需內容</param>
        /// <returns>寫檔錯誤時回傳 -1 ，其餘情況回傳 0</returns>
        public abstract int WriteFile(CFileData m_cFileData);
        /// <summary>
        /// 每一次在物件生成時，讀取檔案及內容
        /// </summary>
        /// <param name="cClientFileData"></param>
        protected abstract void ReadFile(ref CFileData m_cFileData);

        #endregion
    }
    #endregion

    #region
    /// <summary>
    /// 讀取、寫入 VM Client 初始化參數檔案
    /// </summary>
    class CClientFileProcessor : CFileProcessor
    {
        #region Data Members
        /// <summary>
        /// Client端設定檔檔名
        /// </summary>
        string strFileSettingPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath + "VMClient.ini";
        /// <summary>
        /// 暫存檔案內容
        /// </summary>
        ArrayList m_alFile = new ArrayList();
        /// <summary>
        /// 檔案內容轉特定結構
        /// </summary>
        CClientFileData m_cFileDataBuffer = new CClientFileData();
        #endregion

        #region Constructor
        /// <summary>
        /// 執行讀檔動作
        /// </summary>
        public CClientFileProcessor()
        {
            //NTV200022 - 0528 fix MVA folder can't auto create after enter "ALL RESET" in VMAdmin
            if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath))
            {
                // The directory must exist before any write, because File.CreateText does not
                // create missing folders and would throw.
                System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath);
            }

            // ReadFile takes the field by ref so it can replace this object with the one
            // ExtractValues returns.
            m_cFileData = new CClientFileData();
            ReadFile(ref m_cFileData);
        }
        #endregion

        #region Inherited Methods
        /// <summary>
        /// 若沒有設定檔Client.ini時，預設寫出設定檔（供第一次執行用）
        /// 若有設定檔Client.ini時，依傳入的參數修改Client.ini。
        /// </summary>
        /// <param name="argCFileData"></param>
        /// <returns></returns>
        public override int WriteFile(CFileData argCFileData)
        {
            // The cast throws InvalidCastException if any other CFileData subtype is passed.
            CClientFileData CClientFileData = (CClientFileData)argCFileData;
            // 存入暫存檔，供寫出設定檔用
            this.m_cFileData = CClientFileData;
            // m_alFile holds the raw lines last read, with comments and headers included; the list
            // GetArrayList returns becomes the set of lines written below.
            m_alFile = CClientFileData.GetArrayList(CClientFileData, m_alFile);

            #region Write file process 10/24
            try
            {
                // Attributes such as read-only are cleared first, because File.CreateText cannot
                // overwrite a read-only file.
                if (File.Exists(strFileSettingPath))
                    File.SetAttributes(strFileSettingPath, System.IO.FileAttributes.Normal);

                // CreateText creates the file or truncates an existing one, so the file holds only
                // the lines written in this loop.
                using (StreamWriter sw = File.CreateText(strFileSettingPath))
                {
                    for (int i = 0; i < m_alFile.Count; i++)
                    {
                        sw.WriteLine((string)m_alFile[i]);
                    }
                    sw.Close();
                }
            }
            catch
            {
                // Any failure while clearing attributes or writing shows a GUI message by its code
                // and returns -1; by this point m_cFileData already holds the new data.
                CErrorHandler.Instance.ShowGUIMsg("G000005");
                argCFileData = m_cFileDataBuffer;
                return -1;
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// 讀取VMClient.ini檔，若為初次執行則寫出設定檔
        /// </summary>
        /// <param name="argCFileData"></param>
        /// <returns></returns>
        protected override void ReadFile(ref CFileData argCFileData)
        {
            CClientFileData cClientFileData = (CClientFileData)argCFileData;
            ArrayList alIniFile = new ArrayList();
            ArrayList alSaveFile = new ArrayList();

            #region  Read file process 10/24
            try
            {
                // The StreamReader throws when the file is missing, which sends control to the
                // catch below.
                using (StreamReader sr = new StreamReader(strFileSettingPath))
                {
                    string strLine;
                    // The two flags track which section the current line belongs to. For example,
                    // the lines "[Initial]", "A=1", "[SaveFile]", "B=2", "[Other]", "C=3" give
                    // alIniFile {A=1} and alSaveFile {B=2}; C=3 is dropped, and header lines are
                    // never added.
                    bool bIsInitailTitle = false;
                    bool bIsSaveFileTitle = false;

                    // 讀出每一行資料
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // 暫存檔案內容
                        m_alFile.Add(strLine);
                        // 類別題頭為"//"時，表示該行不須解析
                        if (!strLine.StartsWith("//"))
                        {
                            // 解析類別題頭
                            if (strLine.Equals("[Initial]"))
                            {
                                bIsInitailTitle = true;
                            }
                            else if (strLine.Equals("[SaveFile]"))
                            {
                                bIsInitailTitle = false;
                                bIsSaveFileTitle = true;
                            }
                            else
                            {
                                // 離開類別題頭區域
                                if ((strLine.StartsWith("[") && strLine.EndsWith("]")))
                                {
                                    if (bIsInitailTitle)
                                    {
                                        bIsInitailTitle = false;
                                    }
                                    if (bIsSaveFileTitle)
                                    {
                                        bIsSaveFileTitle = false;
                                    }
                                }
                                // 該行為初始化設定
                                if (bIsInitailTitle)
                                {
                                    alIniFile.Add(strLine);
                                }
                                // 該行為保留檔設定
                                if (bIsSaveFileTitle)
                                {
                                    alSaveFile.Add(strLine);
                                }
                            }
                        }
                    }
                    // ExtractValues receives the [Initial] lines at index 0 and the [SaveFile]
                    // lines at index 1.
                    cClientFileData = (CClientFileData)cClientFileData.ExtractValues(new ArrayList[2] { alIniFile, alSaveFile });
                    argCFileData = cClientFileData;
                    m_cFileDataBuffer = cClientFileData; // 將讀到的資料存到buffer中，允許寫失敗時回復
                }
            }
            catch
            {
                // This catch is reached when the file is missing or unreadable, or when
                // ExtractValues throws. argCFileData has not been reassigned yet, so the defaults
                // land on the object the constructor holds.
                cClientFileData.SetDefaultParameter();

                // Only when the file is absent is m_alFile rebuilt from the defaults, with null as
                // the template. No write happens here, so the file first appears on a WriteFile
                // call. If the file existed, m_alFile keeps the lines read before the failure.
                if (!File.Exists(strFileSettingPath))
                {
                    m_alFile = cClientFileData.GetArrayList(cClientFileData, null);
                }
            }

            #endregion
        }
        #endregion
    }
    #endregion

    #region
    /// <summary>
    /// Handles VMA.ini in the same way as the client processor, with [Debug] and [Timer] sections;
    /// unlike that processor, its reader writes the defaults back when reading fails.
    /// </summary>
    class CVMASettingFileProcessor : CFileProcessor
    {
        #region Data Members
        string strFileINIPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath + "VMA.ini";
        ArrayList m_alFile = new ArrayList();
        /// <summary>
        /// Set from the last successful read.
        /// </summary>
        CVMASettingData m_VMAFileDataBuffer = new CVMASettingData();
        #endregion

        #region Constructor
        public CVMASettingFileProcessor()
        {
            //NTV200022 - 0528 fix MVA folder can't auto create after enter "ALL RESET" in VMAdmin
            if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath))
            {
                System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath);
            }

            m_cFileData = new CVMASettingData();
            ReadFile(ref m_cFileData);
        }
        #endregion

        #region Methods
        public override int WriteFile(CFileData CFileData)
        {
            // The cast throws InvalidCastException for any other CFileData subtype.
            CVMASettingData cVMASettingData = (CVMASettingData)CFileData;
            this.m_cFileData = cVMASettingData;
            m_alFile = cVMASettingData.GetArrayList(cVMASettingData, m_alFile);

            #region Write file process
            // Attributes are cleared outside the try block, so a failure here reaches the caller
            // as an exception rather than as -1.
            if (File.Exists(strFileINIPath))
                File.SetAttributes(strFileINIPath, System.IO.FileAttributes.Normal);

            try
            {
                using (StreamWriter sw = File.CreateText(strFileINIPath))
                {
                    for (int i = 0; i < m_alFile.Count; i++)
                    {
                        sw.WriteLine((string)m_alFile[i]);
                    }
                    sw.Close();
                }
            }
            catch
            {
                // Write failures return -1 without showing a message, unlike the other two
                // processors.
                return -1;
            }
            #endregion

            return 0;
        }

        protected override void ReadFile(ref CFileData CFileData)
        {
            CVMASettingData cVMASettingData = (CVMASettingData)CFileData;
            ArrayList alDebugFile = new ArrayList();
            ArrayList alTimerFile = new ArrayList();

            #region Read file process
            try
            {
                using (StreamReader sr = new StreamReader(strFileINIPath))
                {
                    string strLine;
                    bool bIsDebugTitle = false;
                    bool bIsTimerTitle = false;

                    // 讀出每一行資料
                    while ((strLine = sr.ReadLine()) != null)
                    {
                        // 暫存檔案內容
                        m_alFile.Add(strLine);
                        // 類別題頭為"//"或換行時，表示該行不須解析
                        if (!strLine.StartsWith("//") && (strLine.Length > 0))
                        {
                            // 解析類別題頭
                            if (strLine.Equals("[Debug]"))
                            {
                                bIsDebugTitle = true;
                            }
                            else if (strLine.Equals("[Timer]"))
                            {
                                bIsDebugTitle = false;
                                bIsTimerTitle = true;
                            }
                            else
                            {
                                // 離開類別題頭區域
                                if ((strLine.StartsWith("[") && strLine.EndsWith("]")))
                                {
                                    if (bIsDebugTitle)
                                    {
                                        bIsDebugTitle = false;
                                    }
                                    if (bIsTimerTitle)
                                    {
                                        bIsTimerTitle = false;
                                    }
                                }
                                // 該行為Debug設定
                                if (bIsDebugTitle)
                                {
                                    alDebugFile.Add(strLine);
                                }
                                // 該行為Timer設定
                                if (bIsTimerTitle)
                                {
                                    alTimerFile.Add(strLine);
                                }
                            }
                        }
                    }
                    // ExtractValues receives the [Debug] lines at index 0 and the [Timer] lines at
                    // index 1.
                    cVMASettingData = (CVMASettingData)cVMASettingData.ExtractValues(new ArrayList[2] { alDebugFile, alTimerFile });
                    CFileData = cVMASettingData;
                    m_VMAFileDataBuffer = cVMASettingData; // 將讀到的資料存到buffer中，允許寫失敗時回復
                }
            }
            catch
            {
                // On any read failure the defaults are applied and written back at once. If the
                // file existed, m_alFile still holds the lines read before the failure, and those
                // lines feed GetArrayList inside WriteFile.
                cVMASettingData.SetDefaultParameter();

                if (!File.Exists(strFileINIPath))
                    m_alFile = cVMASettingData.GetArrayList(cVMASettingData, null);

                this.WriteFile(cVMASettingData);
            }
            #endregion

        }
        #endregion
    }
    #endregion

    #region
    /// <summary>
    /// Keeps the login password in VMA.dat as one byte per character, with each character code
    /// lowered by 48 on write and raised by 48 on read.
    /// </summary>
    class CVMAPasswdFileProcessor : CFileProcessor
    {
        #region Data Members
        string strFileDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath + "VMA.dat";
        ArrayList m_alFile = new ArrayList();
        CVMAPasswdData m_cPasswdFileDataBuffer = new CVMAPasswdData();
        #endregion
        #region Constructor
        public CVMAPasswdFileProcessor()
        {
            //NTV200022 - 0528 fix MVA folder can't auto create after enter "ALL RESET" in VMAdmin
            if (!System.IO.Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath))
            {
                System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CCommonStr.m_strFileSettingPath);
            }

            m_cFileData = new CVMAPasswdData();
            ReadFile(ref m_cFileData);
        }
        #endregion

        #region Methods
        /// <summary>
        /// 將密碼加密(+48) 寫到 VMA.dat 檔中
        /// </summary>
        /// <param name="argCFileData"></param>
        /// <returns></returns>
        public override int WriteFile(CFileData argCFileData)
        {
            CVMAPasswdData cVMAPasswdData = (CVMAPasswdData)argCFileData;
            this.m_cFileData = cVMAPasswdData;
            // m_alFile is refreshed here, but only m_strLoginPasswd is written to the file.
            m_alFile = cVMAPasswdData.GetArrayList(cVMAPasswdData, m_alFile);

            #region Write file process
            if (File.Exists(strFileDataPath))
                File.SetAttributes(strFileDataPath, System.IO.FileAttributes.Normal);

            try
            {
                // FileMode.Create truncates an existing file, so the file holds exactly the bytes
                // of the new password.
                FileStream data = new FileStream(strFileDataPath, FileMode.Create);
                BinaryWriter writeFile = new BinaryWriter(data);
                char[] temp = new char[cVMAPasswdData.m_strLoginPasswd.ToCharArray().Length];
                temp = cVMAPasswdData.m_strLoginPasswd.ToCharArray();
                for (int i = 0; i < temp.Length; i++)
                    writeFile.Write((byte)(temp[i] - 48));
                writeFile.Close();
                data.Close();
            }
            catch
            {
                // Shows the same GUI message code as the client writer and returns -1.
                CErrorHandler.Instance.ShowGUIMsg("G000005");
                argCFileData = m_cPasswdFileDataBuffer;
                return -1;
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// 讀取 VMA.dat 檔，回復原本的密碼(-48) 
        /// </summary>
        /// <param name="argCFileData"></param>
        protected override void ReadFile(ref CFileData argCFileData)
        {
            CVMAPasswdData cVMAPasswdData = (CVMAPasswdData)argCFileData;
            ArrayList alPasswdFile = new ArrayList();

            #region Read file process
            try
            {
                // FileMode.Open throws when the file is missing, which leads to the catch below.
                FileStream data = new FileStream(strFileDataPath, FileMode.Open, FileAccess.Read);
                BinaryReader readFile = new BinaryReader(data);
                // The array is sized with one char per byte of file length.
                char[] strTemp = new char[data.Length];
                int i;
                for (i = 0; i < data.Length; i++)
                    strTemp[i] = (char)(readFile.ReadChar() + 48);
                string strTemp2 = new string(strTemp);

                // The whole password becomes a single line in both lists.
                alPasswdFile.Add(strTemp2);
                m_alFile.Add(strTemp2);

                readFile.Close();
                data.Close();
                // ExtractValues receives a one-element array whose only list holds the password
                // line.
                cVMAPasswdData = (CVMAPasswdData)cVMAPasswdData.ExtractValues(new ArrayList[1] { alPasswdFile });
                argCFileData = cVMAPasswdData;
                m_cPasswdFileDataBuffer = cVMAPasswdData; // 將讀到的資料存到buffer中，允許寫失敗時回復
            }
            catch
            {
                // Defaults apply on any read failure. A missing file is not written here; it
                // appears on the next WriteFile call.
                cVMAPasswdData.SetDefaultParameter();

                if (!File.Exists(strFileDataPath))
                    m_alFile = cVMAPasswdData.GetArrayList(cVMAPasswdData, null);
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
