/*
 * Loads and saves the application's INI settings file, kept in the same folder as the dial history
 * file. The constructor sets the path, creates the folder when needed and calls ReadFile. ReadFile
 * copies every raw line into m_alFile and sorts the lines of the [Debug] and [Timer] sections into
 * two lists for ExtractValues. WriteFile writes m_alFile back line by line, so the file keeps its
 * comments and layout. If reading fails, defaults are applied and the file is written out at once.
 */
using System;
using System.IO;
using System.Collections;

namespace UMA
{
    /// <summary>
    /// This class control the read/write of ini file
    /// </summary>
    internal class CUMASettingFileProcessor : CFileProcessor
    {
        private string strFileINIPath = string.Empty;
        /// <summary>
        /// Raw lines of the file, comments and blank lines included; these are what WriteFile
        /// writes.
        /// </summary>
        private ArrayList m_alFile = new ArrayList();

        /// <summary>
        /// constructor
        /// </summary>
        public CUMASettingFileProcessor()
        {
            string strDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                "\\Lorvolin\\Communication Assistant\\UM Playback Control\\";
            this.strFileINIPath = strDir + "UMA.ini";


            //Create the folder if not exist
            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }

            this.m_cFileData = new CUMASettingData();
            // Needs the path set first; on success the ref replaces m_cFileData with the result of
            // ExtractValues.
            this.ReadFile(ref m_cFileData);
        }

        /// <summary>
        /// Input setting data to ini File
        /// </summary>
        /// <param name="cFileData"></param>
        /// <returns>0:Write File Success -1:Write File Failed</returns>
        public override int WriteFile(CFileData CFileData)
        {
            CUMASettingData cUMASettingData = (CUMASettingData)CFileData;
            const int iSuccess = 0;
            const int iFailed = -1;


            // Remove ReadOnly Property
            if (File.Exists(this.strFileINIPath))
            {
                // Clears a read-only flag so that File.CreateText can overwrite the file.
                File.SetAttributes(this.strFileINIPath, FileAttributes.Normal);
            }

            try
            {
                // Only m_alFile is written, and the values in the data passed in are not turned
                // into lines here; returns 0 on success and -1 on any exception.
                using (StreamWriter cStreamWriter = File.CreateText(this.strFileINIPath))
                {
                    //Write Ini File
                    for (int iCount = 0; iCount < m_alFile.Count; iCount++)
                    {
                        cStreamWriter.WriteLine((string)m_alFile[iCount]);
                    }

                    cStreamWriter.Close();
                }
            }
            catch
            {
                return iFailed;
            }

            return iSuccess;
        }

        /// <summary>
        /// read-in setting file for application
        /// </summary>
        /// <param name="stFileData"></param>
        protected override void ReadFile(ref CFileData cFileData)
        {
            CUMASettingData cUMASettingData =
                (CUMASettingData)cFileData;

            ArrayList alFileDebug = new ArrayList();
            ArrayList alFileTimer = new ArrayList();

            try
            {
                using (StreamReader cStreamReader = new StreamReader(this.strFileINIPath))
                {
                    string lineFromFile;

                    bool isDebug = false;
                    bool isTimer = false;

                    while ((lineFromFile = cStreamReader.ReadLine()) != null)
                    {
                        // Added before the filter, so blank lines and // lines are kept when the
                        // file is rewritten.
                        m_alFile.Add(lineFromFile);

                        if (!String.IsNullOrEmpty(lineFromFile) && !lineFromFile.StartsWith("//"))
                        {
                            if (lineFromFile.Equals("[Debug]"))
                            {
                                isDebug = true;
                                isTimer = false;
                            }
                            else if (lineFromFile.Equals("[Timer]"))
                            {
                                isTimer = true;
                                isDebug = false;
                            }
                            else
                            {
                                // Any other section header ends the current section, and the
                                // header itself goes into neither list.
                                if (lineFromFile.StartsWith("[") && lineFromFile.EndsWith("]"))
                                {
                                    if (isDebug)
                                        isDebug = false;
                                    if (isTimer)
                                        isTimer = false;
                                }

                                // Example: the lines [Debug], Level=1, [Other], X=2, [Timer], T=5
                                // give the debug list Level=1 and the timer list T=5.
                                if (isDebug)
                                {
                                    alFileDebug.Add(lineFromFile);
                                }
                                if (isTimer)
                                {
                                    alFileTimer.Add(lineFromFile);
                                }
                            }
                        }
                    }
                }
                
                // Through the ref this replaces the caller's data, which is m_cFileData when
                // called from the constructor.
                cFileData = cUMASettingData.ExtractValues(alFileDebug, alFileTimer);

            }
            catch
            {
                // Reached when the file is missing or cannot be read.
                cUMASettingData.SetDefaultParameter();//Default Setting
                if (!File.Exists(this.strFileINIPath))
                {
                    this.m_alFile = cUMASettingData.GetArrayList(cUMASettingData, null);//Default Setting
                }

                // Writes the file back, so a missing file is created from the default lines.
                this.WriteFile(cUMASettingData);
                return;
            }
        }
    }
}
