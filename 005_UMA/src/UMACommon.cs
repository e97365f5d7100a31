using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Wrapper;

namespace UMA
{
    /// <summary>
    /// Common access to the setting file and dial history, together with
    /// error code, time formatting and input validation helpers
    /// </summary>
    public class UMACommon
    {
        #region Member Variables
        /// <summary>
        /// The first octet is limited to 0–223. \b is used instead of ^ and $, so an address inside
        /// longer text also matches.
        /// </summary>
        private const string VALID_IP_PATTERN = @"\b(22[0-3]|2[0-1][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b";
        /// <summary>
        /// ASCII letters and digits only; the empty string is rejected separately in
        /// IsValuePermitted.
        /// </summary>
        private const string VALUE_PERMITTED = @"^[0-9a-zA-Z]*$";
        private const int MIN_PASSWD_LENGTH = 0;
        private const int MAX_PASSWD_LENGTH = 16;
        //used to calculate the length of wav file
        private const uint BLOCK_SIZE_IMA = 1;
        private const uint SAMPLING_RATE = 8000;
        private const uint SAMPLES_PER_BLOCK = 1;
        /// <summary>
        /// With BLOCK_SIZE_IMA and SAMPLES_PER_BLOCK at 1, one byte is one sample and 8000 bytes
        /// make one second.
        /// </summary>
        private const uint BYTESEC = 8000;

        private static UMACommon m_Instance;

        //UM Connection Setting LLD - File Where Setting is Saved
        private CUMASettingFileProcessor m_CUMASettingFile;   //Processing actual File
        private CUMASettingData m_CUMASettingData;            //Array Containing the data from the file

        //Dial History - File Where Setting is Saved
        private CUMADialHistoryProcessor m_CUMADialHistoryFile;//Processing actual File
        private CUMADialHistoryData m_CUMADialHistoryData;     //Array Containing the data from the file

        /// <summary>
        /// Code page passed to Encoding.GetEncoding when decoding byte strings.
        /// </summary>
        private int m_PbxRegionCode = 1252;
        #endregion

        private UMACommon()
        {
            //Common
            m_CUMADialHistoryFile = new CUMADialHistoryProcessor();
            // Dial history is loaded on first access to GetInstance; settings data is not, see
            // InitializeSetting.
            m_CUMADialHistoryData = (CUMADialHistoryData)m_CUMADialHistoryFile.GetData();
        }

        /// <summary>
        /// Instance of UMCommon
        /// </summary>
        public static UMACommon GetInstance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new UMACommon();
                }
                return m_Instance;
            }
        }

        #region UMS Data Read

        /// <summary>
        /// Common Setting File Manage
        /// This should be called whenever the app launches to make sure files are initialized and loaded.
        /// </summary>
        public void InitializeSetting()
        {
            m_CUMASettingFile = new CUMASettingFileProcessor();
            // The GetLog* and GetCallTimer properties read this object, so they need this call
            // first.
            m_CUMASettingData = (CUMASettingData)m_CUMASettingFile.GetData();
        }

        public void ReadDialHistory(out Queue<string> dialHistoryQueue)
        {
            if (String.IsNullOrEmpty(m_CUMADialHistoryData.DialHistory))
            {
                dialHistoryQueue = new Queue<string>();
                return;
            }
            // Numbers are stored joined by '-', as WriteDialHistory produces; a number containing
            // '-' comes back as two entries.
            string[] dialHistory = m_CUMADialHistoryData.DialHistory.Split('-');
            Queue<string> dialHistoryQ = new Queue<string>();

            foreach (string str in dialHistory)
            {
                dialHistoryQ.Enqueue(str.Trim());
            }
            dialHistoryQueue = dialHistoryQ;
        }

        public string GetLogPath
        {
            get
            {
                return m_CUMASettingData.m_strLogPath;
            }
        }

        public bool GetLogFlag
        {
            get
            {
                return m_CUMASettingData.m_bLogEn;
            }
        }

        public int GetLogNum
        {
            get
            {
                return m_CUMASettingData.m_iLogNum;
            }
        }

        public int GetLogSize
        {
            get
            {
                return m_CUMASettingData.m_iLogSize;
            }
        }

        public int GetCallTimer
        {
            get
            {
                return m_CUMASettingData.m_iCallTimer;
            }
        }

        #endregion

        #region UMS Data Write
        /// <summary>
        /// For Dial History, store the mailbox numbers separated by hyphen
        /// Method: Convert queue into string
        /// </summary>
        /// <param name="dialHistory">Collection of Dial number from GUI</param>
        /// <returns></returns>
        public int WriteDialHistory(Queue<string> dialHistory)
        {
            // An empty queue is not written, so the stored history keeps its previous content.
            if (dialHistory.Count <= 0)
            {
                return -1;
            }
            StringBuilder tempHistoryList = new StringBuilder();
            int i = 0;
            foreach (string str in dialHistory)
            {
                ++i;
                tempHistoryList.Append(str);
                // The separator goes only between entries, e.g. {"12","34"} becomes "12-34".
                if (i < dialHistory.Count)
                {
                    tempHistoryList.Append('-');
                }
            }
            m_CUMADialHistoryData.DialHistory = tempHistoryList.ToString();
            //Write the file.
            if (m_CUMADialHistoryFile.WriteFile(m_CUMADialHistoryData) != 0)
            {
                // The in-memory data already holds the new string even when the file write fails.
                return -1;
            }
            return 0;
        }
        #endregion

        public static string GetString(Byte[] bytes)
        {
            Byte target = 255;

            // Every 0x00 is turned into 0xFF first, so decoding stops at the first byte that is
            // 0x00 or 0xFF. The caller's array is modified.
            int index = Array.IndexOf(bytes, (Byte)0x00, 0, bytes.Length);
            while (index != -1)
            {
                bytes[index] = target;
                index = Array.IndexOf(bytes, (Byte)0x00, 0, bytes.Length);
            }

            // first occurance of target in bytes
            index = Array.IndexOf(bytes, target, 0, bytes.Length);
            // With no terminator the whole array is decoded.
            index = (index == -1) ? bytes.Length : index;

            return Encoding.GetEncoding(GetInstance.m_PbxRegionCode).GetString(bytes, 0, index);
        }

        public static string GetErrorCode(API_errSetInfo errInfo)
        {
            Byte[] bytes = new Byte[1];
            bytes[0] = errInfo.kind;
            // The kind byte as one character (empty when 0x00 or 0xFF), then the code as at least
            // 6 upper-case hex digits, e.g. 0x1A2B gives "001A2B".
            return GetString(bytes) + errInfo.errorCode.ToString("X6");
        }

        public static string GetErrorCode(API_errInfo errInfo)
        {
            Byte[] bytes = new Byte[1];
            bytes[0] = errInfo.kind;
            // Same format as the API_errSetInfo overload.
            return GetString(bytes) + errInfo.errorCode.ToString("X6");
        }

        /// <summary>
        /// To concantenate the existing length time and millisecond
        /// if millisecond exceeds 499, one second will be added.  Otherwise, the millisecond is discarded.
        /// if seconds reach 60, one minute will be added to minute of the message.
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string ConcatTimeLength(string length)
        {
            if (String.IsNullOrEmpty(length))
            {

                return String.Empty;
            }

            int totalMinutes = 0, totalSeconds = 0, millisecond = 0;
            // Expects two second digits after the first colon, one separator, then three
            // millisecond digits, as GetTime produces. Without a colon, or with fewer characters,
            // Substring throws.
            int colonIndex = length.IndexOf(":");
            //Verify string content
            bool parseResult = (Int32.TryParse(length.Substring(0, colonIndex), out totalMinutes)
                                && Int32.TryParse(length.Substring(colonIndex + 1, 2), out totalSeconds)
                                && Int32.TryParse(length.Substring(colonIndex + 4, 3), out millisecond));

            //If the parsing is successful
            if (parseResult == true)
            {
                //Greater than 499 rounds seconds to next number
                if (millisecond >= 500)
                {
                    // e.g. "01:59:600" becomes "02:00" and "00:00:200" becomes "00:01" through the
                    // rule below; "00:00:000" stays "00:00".
                    ++totalSeconds;
                }
                //Manage minutes
                if (totalSeconds >= 60)
                {
                    ++totalMinutes;
                    totalSeconds = 0;
                }
                //If length time is 0 minute 0 second and there's millisecond remainder then have to add 1 sec.
                if (totalMinutes == 0 && totalSeconds == 0 && millisecond > 0 && millisecond < 500)
                {
                    // Messages shorter than half a second show as one second rather than zero.
                    totalSeconds = 1;
                }
                return String.Format("{0:D2}:{1:D2}", totalMinutes, totalSeconds);
            }
            return String.Empty;
        }

        /// <summary>
        /// Converts a wav data bytesize to the appropriate time string human
        /// readable format
        /// </summary>
        /// <param name="dwInputSize">The wavdata byte length to be converted</param>
        /// <returns>Time string in mm:ss:fff format</returns> 
        public static string GetTime(uint dwInputSize)
        {
            uint dwRestSize;
            uint dwSecond = CalcWavTime(dwInputSize, out dwRestSize);

            int second;
            // Minutes are not capped at 99; D2 only sets a minimum width.
            int minute = Math.DivRem((int)dwSecond, 60, out second);

            return String.Format("{0:D2}:{1:D2}:{2:D3}", minute, second, (int)dwRestSize);
        }

        private static uint CalcWavTime(uint dwInputSize, out uint dwpRestSize)
        {
            uint dwWork;

            // Up to one second, all bytes are the remainder; 8000 bytes round to 1000 ms and roll
            // over to 1 s below.
            if (dwInputSize <= BYTESEC)
            {
                dwWork = 0;
                dwpRestSize = dwInputSize;
            }
            else
            {
                // e.g. 20000 bytes gives 2 whole seconds and 4000 bytes left, which is 500 ms, so
                // GetTime returns "00:02:500".
                dwWork = dwInputSize / BLOCK_SIZE_IMA / SAMPLING_RATE;
                // An exact multiple leaves 0, which is raised to 1 byte and rounds to 0 ms.
                dwpRestSize = dwInputSize - dwWork * SAMPLING_RATE;
                //add comparison with uint to convert the expression to be considered UInt32
                dwpRestSize = (dwpRestSize < BLOCK_SIZE_IMA) ? BLOCK_SIZE_IMA : (dwpRestSize / BLOCK_SIZE_IMA);
            }

            // Math.Round rounds halves to even, so 4 bytes (0.5 ms) give 0 and 7996 bytes (999.5
            // ms) give 1000.
            dwpRestSize = (uint)(Math.Round(dwpRestSize * 1000.0 / BLOCK_SIZE_IMA * SAMPLES_PER_BLOCK / SAMPLING_RATE));

            // A remainder that rounds to 1000 ms is carried into the seconds, so the millisecond
            // part stays within 0–999.
            if (dwpRestSize >= 1000)
            {
                ++dwWork;
                dwpRestSize = 0;
            }
            return dwWork;
        }

        /// <summary>
        /// To verify the IP address is within range of 0.0.0.0 to 223.255.255.255
        /// Range is based on IP Version 4
        /// </summary>
        public static bool IsValidIPAddress(string text)
        {
            return Regex.IsMatch(text, VALID_IP_PATTERN);
        }

        public static bool IsValidMailboxNumber(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                // Mailbox numbers are 2 to 8 letters or digits; null or empty is invalid.
                if (text.Length < 2 || text.Length > 8)
                {
                    return false;
                }

                return IsValuePermitted(text);
            }
            return false;

        }

        public static bool IsValidPassword(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                // MIN_PASSWD_LENGTH is 0, so only the 16 character limit can reject here.
                if (text.Length < MIN_PASSWD_LENGTH || text.Length > MAX_PASSWD_LENGTH)
                {
                    return false;
                }

                return IsValuePermitted(text);
            }
            return true;    //Password is optional.

        }

        public static bool IsValuePermitted(string text)
        {
            return (!String.IsNullOrEmpty(text) && Regex.IsMatch(text, VALUE_PERMITTED));
        }
    }
}
