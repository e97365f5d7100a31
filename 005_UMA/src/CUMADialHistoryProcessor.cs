/*
 * Keeps the dial history in a binary file under the user's application data folder. The
 * constructor builds the file path, makes sure the folder exists and calls ReadFile. ReadFile
 * turns each byte back into a digit character and passes the string to ExtractValues, or falls
 * back to defaults on any failure. WriteFile makes the data passed in the current data and writes
 * every character of DialHistory as one byte.
 */
using System;
using System.IO;
using System.Collections;

namespace UMA
{
    /// <summary>
    /// This class control the read/write of dat file
    /// </summary>
    internal class CUMADialHistoryProcessor : CFileProcessor
    {
        private string strFileDataPath = string.Empty;

        private ArrayList m_alFile = new ArrayList();
        /// <summary>
        /// Set only on a successful read; the failure branch of WriteFile assigns it to its
        /// parameter.
        /// </summary>
        private CUMADialHistoryData m_cDialHistoryFileDataBuffer = new CUMADialHistoryData();

        /// <summary>
        /// constructor
        /// </summary>
        public CUMADialHistoryProcessor()
        {
            string strDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorvolin\\Communication Assistant\\UM Playback Control\\";
            this.strFileDataPath = strDir + "UMA.dat";


            //Create the folder if not exist
            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }

            this.m_cFileData = new CUMADialHistoryData();
            // Runs after the path and folder are set up; through the ref it replaces m_cFileData
            // with the parsed data, or leaves that object holding defaults.
            this.ReadFile(ref m_cFileData);
        }

        /// <summary>
        /// Input Dial-History data to dat File
        /// </summary>
        /// <param name="CFileData"></param>
        /// <returns></returns>
        public override int WriteFile(CFileData argCFileData)
        {
            CUMADialHistoryData cUMADialHistoryData = (CUMADialHistoryData)argCFileData;
            const int iSuccess = 0;
            const int iFailed = -1;

            this.m_cFileData = cUMADialHistoryData;
            this.m_alFile = cUMADialHistoryData.GetArrayList(cUMADialHistoryData, this.m_alFile);

            // Remove ReadOnly Property
            if (File.Exists(this.strFileDataPath))
            {
                // Clears attributes such as read-only so that FileMode.Create can truncate the
                // existing file.
                File.SetAttributes(this.strFileDataPath, FileAttributes.Normal);
            }

            try
            {
                FileStream fileStream = new FileStream(this.strFileDataPath, FileMode.Create);

                BinaryWriter bBinaryWriter = new BinaryWriter(fileStream);
                char[] strDialHis = cUMADialHistoryData.DialHistory.ToCharArray();
                for (int iCount = 0; iCount < strDialHis.Length; iCount++)
                {
                    // Stores each character as its offset from '0', so "312" becomes the bytes 3,
                    // 1, 2.
                    bBinaryWriter.Write((Byte)(strDialHis[iCount] - '0'));
                }
                bBinaryWriter.Close();
                fileStream.Close();

            }
            catch
            {
                //show message
                ErrorHandler.Instance.ShowGUIMsg("G000005", new string[0]);

                //restore backup
                argCFileData = m_cDialHistoryFileDataBuffer;

                // Returns -1 on failure, after the error message has been shown; success returns
                // 0.
                return iFailed;
            }

            return iSuccess;
        }

        /// <summary>
        /// Read in the dat file for Dial-History
        /// </summary>
        /// <param name="cFileData"></param>
        protected override void ReadFile(ref CFileData argCFileData)
        {
            CUMADialHistoryData cUMADialHistoryData = (CUMADialHistoryData)argCFileData;
            ArrayList alDialHis = new ArrayList();

            try
            {
                // A missing file throws here, which sends control to the default branch below.
                FileStream fileStream = new FileStream(this.strFileDataPath, FileMode.Open, FileAccess.Read);

                BinaryReader bBinaryReader = new BinaryReader(fileStream);
                char[] strDialHis = new char[fileStream.Length];
                for (int iCount = 0; iCount < fileStream.Length; iCount++)
                {
                    // Reads one char per byte of file length and adds '0' back, so byte 3 comes
                    // back as '3'.
                    strDialHis[iCount] = (char)((bBinaryReader.ReadChar()) + '0');
                }
                string strDial = new string(strDialHis);
                alDialHis.Add(strDial);

                this.m_alFile.Add(strDial);

                bBinaryReader.Close();
                fileStream.Close();
   

                cUMADialHistoryData = (CUMADialHistoryData)cUMADialHistoryData.ExtractValues(alDialHis);
                argCFileData = cUMADialHistoryData;
                m_cDialHistoryFileDataBuffer = cUMADialHistoryData;
            }
            catch
            {
                // Any exception, a missing file included, resets the data object passed in, which
                // is m_cFileData when called from the constructor.
                cUMADialHistoryData.SetDefaultParameter();//If file is corrupt, setting set to default

                if (!File.Exists(this.strFileDataPath))
                {
                    // m_alFile is rebuilt from the defaults only when the file is absent.
                    this.m_alFile = cUMADialHistoryData.GetArrayList(cUMADialHistoryData, null);//Default Setting
                }
                
                return;
            }           
        }
    }
}
