/*
 * Holds the program's settings and shared byte, time and input helpers behind one lazily created
 * instance. InitializeSetting fills three data objects from their ini file processors, and it must
 * run before any instance getter, setter or WriteSetting, because those all use the objects it
 * sets. WriteSetting changes only the fields given non-empty arguments, then writes the client
 * data and the password data back through their processors. The static helpers convert between
 * strings and fixed-size byte fields padded with 0xFF, turn stored audio sizes into "MM:SS:mmm"
 * times, and check typed keys and text. GetString(byte[]) decodes with the code page kept on the
 * shared instance.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace VMA
{
    public class CCommon
    {
        #region Fields

        /// <summary>
        /// Used by CalcWavTime as bytes per block, together with 505 samples per block and 8000
        /// samples per second; 40960 bytes is 160 blocks, 80800 samples and 10 whole seconds.
        /// </summary>
        private const uint BLOCK_SIZE_IMA = 0x100u;
        // 取樣率
        private const uint SAMPLING_RATE = 8000u;
        // 保存每個資料包的樣本數目
        private const uint SAMPLES_PER_BLOCK = 505u;
        // 每秒數
        private const uint BYTESEC = 4055u;

        /// <summary>
        /// WriteSetting needs at least this many arguments, and each index below names one position
        /// in its argument list; an empty string at a position leaves that field unchanged.
        /// </summary>
        private const int WRITE_ARG_COUNT = 6;
        private const int WRITE_ARG_LOGIN_MODE = 0;
        private const int WRITE_ARG_LOGIN_IP = 1;
        private const int WRITE_ARG_LOGIN_MBX = 2;
        private const int WRITE_ARG_LOGIN_PASS = 3;
        private const int WRITE_ARG_LOGIN_TIMER = 4;
        private const int WRITE_ARG_REVERSAL = 5;
        
        /// <summary>
        /// Allows 0–223 in the first octet and 0–255 in the others; the pattern is matched with
        /// IsMatch and is not tied to the start or end of the text, so an address between word
        /// boundaries inside longer text also passes.
        /// </summary>
        private const string VALID_IP_PATTERN = @"\b(22[0-3]|2[0-1][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b";

        private const int MIN_PASSWD_LENGTH = 0;
        /// <summary>
        /// With a minimum of 0, an empty password passes IsValidPassword.
        /// </summary>
        private const int MAX_PASSWD_LENGTH = 16;
             
   

        private static CCommon m_Instance; // 做為Singleton使用，只能存在一份

        private CClientFileData m_CClientFileData; // 做為client.ini內容的物件
        private CVMASettingData m_CVMASettingData; // 做為VMASetting.ini內容的物件
        private CVMAPasswdData m_CVMAPasswdData;   // 做為VMAPasswd.ini內容的物件

        private CClientFileProcessor m_CClientFile;       // 處理client.ini檔案資料的類別
        private CVMASettingFileProcessor m_CVMASettingFile;   // 處理VMASetting.ini檔案資料的類別
        private CVMAPasswdFileProcessor m_CVMAPasswdFile;   // 處理VMAPasswd.ini檔案資料的類別
        /// <summary>
        /// Code page used by GetString(byte[]); it starts at 1252 and is changed only through
        /// SetConversionCodePage.
        /// </summary>
        private int m_PbxRegionCode = 1252;
        
    

        #endregion Fields


        #region Constructors
        ///////////////////////////////////////////////////////////////////////////
        // Constructors
        ///////////////////////////////////////////////////////////////////////////

        
        private CCommon()
        {
        }

       
        #endregion Constructors


        #region Properties

        ///////////////////////////////////////////////////////////////////////////
        // Properties
        ///////////////////////////////////////////////////////////////////////////


        public static CCommon GetInstance
        {
            get
            {
                if (m_Instance == null)
                {
                    // Created on the first read of GetInstance, and every later read returns this
                    // same object.
                    m_Instance = new CCommon();
                }
                return m_Instance;
            }
        }

           
        #endregion Properties


        #region Public Methods


        ///////////////////////////////////////////////////////////////////////////
        // Public methods
        ///////////////////////////////////////////////////////////////////////////

        public void InitializeSetting(params string[] args)
        {
            // initialize client.ini
            m_CClientFile = new CClientFileProcessor();
            // GetData returns the base type, so the result is cast to the concrete data class of
            // this processor.
            m_CClientFileData = (CClientFileData)m_CClientFile.GetData();
            // initialize VMASetting.ini
            m_CVMASettingFile = new CVMASettingFileProcessor();
            m_CVMASettingData = (CVMASettingData)m_CVMASettingFile.GetData();
            // initialize VMAPasswd.ini
            m_CVMAPasswdFile = new CVMAPasswdFileProcessor();
            m_CVMAPasswdData = (CVMAPasswdData)m_CVMAPasswdFile.GetData();

            // 如果還是沒有值 就使用傳入的參數
            if (m_CClientFileData.m_strLoginIP.Length == 0 || m_CClientFileData.m_strLoginMBX.Length == 0)
            {
                // The command-line values are used only when the ini left the IP or the mailbox
                // empty, and only if both are given; both are then replaced together, even if only
                // one was empty.
                if (args.Length >= 2)
                {
                    m_CClientFileData.m_strLoginIP = args[0];
                    m_CClientFileData.m_strLoginMBX = args[1];
                }
            }            
        }

       

        public void ReadSetting(out string strIP, out string strMBX, out string strPasswd)
        {
            strIP = m_CClientFileData.m_strLoginIP;
            strMBX = m_CClientFileData.m_strLoginMBX;
            // The password comes from the separate password data object, not from the client data.
            strPasswd = m_CVMAPasswdData.m_strLoginPasswd;
        }

        
        public int GetLogoutTimer()
        {
            return m_CClientFileData.m_iLogoutTimer;
        }

       

        public CDefine.loginMode GetLoginMode()
        {
            return m_CClientFileData.m_LoginMode;
        }

        
        public string GetReversalFlag()
        {
            return m_CClientFileData.m_strReversal;
        }
       
        public string GetLogPath()
        {
            return m_CVMASettingData.m_strLogPath;
        }

       
        public bool GetLogFlag()
        {
            return m_CVMASettingData.m_bLogEn;
        }

        
        public int GetLogNum()
        {
            return m_CVMASettingData.m_iLogNum;
        }

        
        public int GetLogSize()
        {
            return m_CVMASettingData.m_iLogSize;
        }
       

        public int GetCallTimer()
        {
            return m_CVMASettingData.m_iCallTimer;
        }

        public string GetSavePath()
        {
            // An empty save path falls back to the user's Personal folder, but that folder is not
            // stored back into the settings.
            if (m_CClientFileData.m_strSavePath.Length == 0)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            } 
            else
            {
                return m_CClientFileData.m_strSavePath;
            }
        }
        
      
        /// <summary>
        /// 寫ＶＭＡ內容到檔案 
        /// </summary>
        public int WriteSetting(params string[] args)
        {
            // Too few arguments returns -1 before any field is touched or any file is written.
            if (args.Length < WRITE_ARG_COUNT)
            {
                return -1;
            }

            // A mode or timer that Convert.ToInt32 cannot parse returns -1 here. Fields assigned
            // before the failing argument keep their new values in memory, but nothing is written
            // to file.
            try
            {
                if (args[WRITE_ARG_LOGIN_MODE].Length != 0)
                {
                    m_CClientFileData.m_LoginMode = (CDefine.loginMode)Convert.ToInt32(args[WRITE_ARG_LOGIN_MODE]);
                }
                if (args[WRITE_ARG_LOGIN_IP].Length != 0)
                {
                    m_CClientFileData.m_strLoginIP = args[WRITE_ARG_LOGIN_IP];
                }
                if (args[WRITE_ARG_LOGIN_MBX].Length != 0)
                {
                    m_CClientFileData.m_strLoginMBX = args[WRITE_ARG_LOGIN_MBX];
                }
                if (args[WRITE_ARG_LOGIN_PASS].Length != 0)
                {
                    // The literal "NULL" clears the password, because an empty argument already
                    // means "leave unchanged".
                    if (args[WRITE_ARG_LOGIN_PASS].Equals("NULL"))
                    {
                        m_CVMAPasswdData.m_strLoginPasswd = "";
                    }
                    else
                    {
                        m_CVMAPasswdData.m_strLoginPasswd = args[WRITE_ARG_LOGIN_PASS];
                    }
                }
                if (args[WRITE_ARG_LOGIN_TIMER].Length != 0)
                {
                    m_CClientFileData.m_iLogoutTimer = Convert.ToInt32(args[WRITE_ARG_LOGIN_TIMER]);
                }
                if (args[WRITE_ARG_REVERSAL].Length != 0)
                {
                    m_CClientFileData.m_strReversal = args[WRITE_ARG_REVERSAL];
                }    
            }
            catch
            {
                return -1;
            }
           
            // write client.ini
            if (m_CClientFile.WriteFile(m_CClientFileData) != 0)
            {
                // The client file is written first; if that fails, the password file is not
                // written.
                return -1;
            }         
            // write VMAPasswd.ini
            if (m_CVMAPasswdFile.WriteFile(m_CVMAPasswdData) != 0)
            {
                // By the time this fails, the client file has already been written.
                return -1;
            }           
          
            return 0;
        }

      
        public void SetLogoutTimer(int iValue)
        {
            // Changes memory only; the value reaches the file on the next WriteSetting call, such
            // as the one SetSavePath makes.
            m_CClientFileData.m_iLogoutTimer = iValue;
        }

        public void SetSavePath(string strPath)
        {
            m_CClientFileData.m_strSavePath = strPath;
            //write ini
            String[] strTemp = new String[6];
            // Six empty strings make WriteSetting change no fields but still rewrite both files.
            // That saves the new path and any other pending in-memory change; the return code is
            // ignored.
            for (int i = 0; i < 6; i++)
            {
                strTemp[i] = "";
            }
            WriteSetting(strTemp);
        }

        public void SetConversionCodePage(int codepage)
        {
            m_PbxRegionCode = codepage;
        }


        #endregion


        #region Public Static Methods


        ///////////////////////////////////////////////////////////////////////////
        // Public static methods
        ///////////////////////////////////////////////////////////////////////////


        public static bool GetBit(byte byteToConvert, int position)
        {
            byte[] ba = new byte[] { byteToConvert };

            // BitArray puts the least significant bit of the byte at index 0, so for 0x05,
            // positions 0 and 2 are true; a position outside 0–7 throws.
            BitArray bits = new BitArray(ba);

            return bits[position];
        }


        public static string GetHex(byte[] bytes)
        {
            return GetHex(bytes, 0, bytes.Length);
        }

        public static string GetHex(byte[] bytes, int start, int length)
        {
            string data = "";

            for (int i = start; i < (start + length); i++)
            {
                foreach (char ch in bytes[i].ToString("X2").ToCharArray())
                {
                    // A hex digit 'F' becomes a space, so 0xF filler disappears once trimmed;
                    // {0x12, 0x3F} gives "123 ", which returns "123". An F between other digits
                    // stays as an inner space.
                    data += (ch == 'F') ? " " : ch.ToString();
                }
            }

            return data.Trim();
        }

        public static string GetString(byte[] bytes)
        {
            byte ASCII_NULL = 0;
            // Changes the caller's array: every 0x00 is rewritten to 0xFF so that both values end
            // the string. Each pass searches again from the start of the array.
            int iIndex = Array.IndexOf(bytes, ASCII_NULL, 0, bytes.Length);
            while (iIndex != -1)
            {
                bytes[iIndex] = 0xFF;
                iIndex = Array.IndexOf(bytes, ASCII_NULL, 0, bytes.Length);
            }

            ASCII_NULL = 0xFF;
            iIndex = Array.IndexOf(bytes, ASCII_NULL, 0, bytes.Length);
            // With no 0xFF in the array, the whole array is decoded.
            iIndex = (iIndex == -1) ? bytes.Length : iIndex;

            return Encoding.GetEncoding(GetInstance.m_PbxRegionCode).GetString(bytes, 0, iIndex);
        }

        public static string GetString(byte[] bytes, int start, int length)
        {
            byte ASCII_NULL = 0;
            // Same terminator handling as the overload above, but limited to the range from start
            // and length; the 0x00 bytes in that range of the caller's array are rewritten too.
            int iIndex = Array.IndexOf(bytes, ASCII_NULL, start, length);
            while (iIndex != -1)
            {
                bytes[iIndex] = 0xFF;
                iIndex = Array.IndexOf(bytes, ASCII_NULL, start, length);
            }

            ASCII_NULL = 0xFF;
            iIndex = Array.IndexOf(bytes, ASCII_NULL, start, length);
            // The index found is absolute, so start is subtracted to get the byte count to decode.
            iIndex = (iIndex == -1) ? length : (iIndex - start);

            // This overload decodes as UTF-8 rather than with the code page field. UTF-8 yields no
            // more chars than bytes, so an array of iIndex chars is large enough.
            System.Text.Decoder decUTF8 = System.Text.Encoding.UTF8.GetDecoder();
            char[] ch = new char[iIndex];
            int iLen = decUTF8.GetChars(bytes, start, iIndex, ch, 0);
            // A terminator in the first byte gives zero bytes to decode and an empty string.
            if (iLen <= 0)
            {
                return "";
            }
            else
            {
                return new string(ch, 0, iLen);
            }
        }

        public static byte[] GetBCD(string data, int size)
        {
            byte[] bytes = new byte[size];

            // Pads with 'F' to two hex digits per byte, and each pair is parsed as one byte;
            // "1234" with size 3 becomes "1234FF" and {0x12, 0x34, 0xFF}. Characters past size*2
            // are ignored, and a non-hex character throws FormatException.
            data = data.PadRight(size * 2, 'F');

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(data.Substring(i * 2, 2), 16);
            }

            return bytes;
        }

        public static byte[] GetASCII(string data, int size)
        {
            byte[] bytes = new byte[size];
            // Characters outside ASCII become '?'. Input longer than size makes Array.Copy throw,
            // and the unused tail is filled with 0xFF, the same terminator GetString looks for.
            byte[] input = Encoding.ASCII.GetBytes(data);
            Array.Copy(input, bytes, input.Length);
            for (int i = input.Length; i < bytes.Length; i++)
            {
                bytes[i] = 0xFF;
            }

            return bytes;
        }

        public static byte GetByte(BitArray bits)
        {
            byte val = 0;
            byte mask = 1;
            // Bit i adds 2^i, the same order GetBit reads; {true, false, true} gives 5.
            for (int i = 0; i < bits.Length; i++)
            {
                if (bits[i])
                {
                    val += mask;
                }

                mask *= 2;
            }
            return val;
        }

        public static string GetErrorCode(Wrapper.API_errSetInfo errInfo)
        {
            byte[] kind = new byte[1];
            kind[0] = errInfo.kind;
            // The kind byte is decoded through GetString (0x00 or 0xFF gives an empty prefix),
            // followed by the code as six upper-case hex digits; kind 'E' with code 0x1A gives
            // "E00001A".
            string errorCode = CCommon.GetString(kind) + errInfo.errorCode.ToString("X6");

            return errorCode;
        }

        public static string GetErrorCode(Wrapper.API_errInfo errInfo)
        {
            byte[] kind = new byte[1];
            kind[0] = errInfo.kind;
            // Same format as the overload above, for the other error struct.
            string errorCode = CCommon.GetString(kind) + errInfo.errorCode.ToString("X6");

            return errorCode;
        }

      
        public static string ConcatTimeLength(string length)
        {
            // Expects minutes, a colon, two digits of seconds, one separator character and three
            // digits of milliseconds, which is the "MM:SS:mmm" shape GetTime produces.
            int idx = length.IndexOf(":");
            int m = int.Parse(length.Substring(0, idx));
            int s = int.Parse(length.Substring(idx + 1, 2));
            int ms = int.Parse(length.Substring(idx + 4, 3));

            // Rounds to the nearest second, with 500 ms rounding up; "01:59:600" becomes 1 minute
            // 60 seconds, and then 02:00 below.
            s = (ms < 500) ? s : (++s);
            if (s >= 60)
            {
                m++;
                s = 0;
            }

            // A non-zero length under half a second is shown as 00:01 rather than 00:00.
            if (m == 0 && s == 0 && ms > 0 && ms < 500)
            {
                s = 1;
            }

            return string.Format("{0:D2}:{1:D2}", m, s);
        }

        public static DateTime GetDateTime(byte[] bytes)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int min = 0;
            int sec = 0;

            // Bytes hold year since 2000, month, day and hour. Minute and second are read only
            // when there are exactly six bytes, otherwise they stay 0.
            year = Convert.ToInt16(bytes[0]) + 2000;
            month = Convert.ToInt16(bytes[1]);
            day = Convert.ToInt16(bytes[2]);
            hour = Convert.ToInt16(bytes[3]);

            if (bytes.Length == 6)
            {
                min = Convert.ToInt16(bytes[4]);
                sec = Convert.ToInt16(bytes[5]);
            }

            try
            {
                // An impossible date, such as month 0 or day 31 in a 30-day month, falls back to
                // DateTime's default value instead of throwing.
                return new DateTime(year, month, day, hour, min, sec);
            }
            catch
            {
                return new DateTime();
            }
        }

        public static string GetTime(uint dwInputSize)
        {
            uint dwRestSize;
            // The whole seconds come back as the return value, and the milliseconds come back in
            // dwRestSize.
            uint dwSec = CalcWavTime(dwInputSize, out dwRestSize);
            int mi, se;
            mi = Math.DivRem((int)dwSec, 60, out se);

            return String.Format("{0:D2}:{1:D2}:{2:D3}", mi, se, (int)dwRestSize);
        }

        private static uint CalcWavTime(uint dwInputSize, out uint dwpRestSize)
        {
            uint dwSec = 0;

            if (dwInputSize <= BYTESEC)
            {
                dwSec = 0;
                dwpRestSize = dwInputSize;
            }
            else
            {
                // Dividing by the block size first drops any partial block before the conversion
                // to samples and then to seconds; 409600 bytes is 1600 blocks, 808000 samples and
                // 101 s.
                dwSec = dwInputSize / BLOCK_SIZE_IMA * SAMPLES_PER_BLOCK / SAMPLING_RATE;
                // Whole seconds are taken back out in the same scaled units (samples times bytes),
                // so dividing by 505 on the next line leaves roughly the bytes not yet counted. A
                // leftover below 505 is forced to 1.
                dwpRestSize = SAMPLES_PER_BLOCK * dwInputSize - dwSec * SAMPLING_RATE * BLOCK_SIZE_IMA;
                dwpRestSize = (dwpRestSize < SAMPLES_PER_BLOCK) ? 1 : (dwpRestSize / SAMPLES_PER_BLOCK);
            }

            // Turns leftover bytes into milliseconds with the same block and rate factors; for an
            // input of 2048 bytes (under BYTESEC) this gives 2048*1000/256*505/8000 = 505, so
            // GetTime returns "00:00:505".
            dwpRestSize = (uint)Math.Round((double)dwpRestSize * 1000 / BLOCK_SIZE_IMA * SAMPLES_PER_BLOCK / SAMPLING_RATE);
            // Rounding can reach 1000 ms, which is carried into one more whole second.
            if (dwpRestSize >= 1000)
            {
                dwSec++;
                dwpRestSize = 0;
            }

            return dwSec;
        }

       

        public static bool IsNumber(Char keyChar)
        {
            // Control characters such as backspace pass, so key filters built on this still allow
            // editing. Char.IsDigit also accepts Unicode digits outside 0–9.
            if (Char.IsControl(keyChar) || Char.IsDigit(keyChar))
            {
                return true;
            }
            return false;
        }

        public static bool IsNumberInRange(string input, int min, int max)
        {
            bool result = false;
            try
            {
                // Text that cannot be parsed or that overflows Int32 is caught and gives false; a
                // null string converts to 0 and is checked as 0.
                if (Convert.ToInt32(input) >= min && Convert.ToInt32(input) <= max)
                {
                    result = true;
                }
            }
            catch
            { }
            return result;
        }

        public static bool IsDialNumber(Char keyChar, bool isXValid)
        {
            if (IsNumber(keyChar))
            {
                return true;
            }

            // Besides digits and control characters, only these upper-case dial symbols are
            // allowed; 'X' is allowed only when the caller permits it.
            switch (keyChar)
            {
                case '#':
                case '*':
                case ',':
                case ';':
                case 'T':
                    return true;
                case 'X':
                    return isXValid;
                default:
                    return false;
            }
        }
        public static bool IsDialNumber(String text, bool isXValid)
        {
            // An empty string has no character to fail the check, so it returns true.
            foreach (Char ch in text)
            {
                if (!IsDialNumber(ch, isXValid))
                {
                    return false;
                }
            }
            return true;
        }

     

        public static bool IsValidIPAddress(String text)
        {
            return Regex.IsMatch(text, VALID_IP_PATTERN);
        }

        

        /// <summary>
        /// A mailbox must have 2–8 characters, all digits.
        /// </summary>
        public static bool IsValidMailboxNumber(String text)
        {
            // check min and max input
            if (text.Length < 2 || text.Length > 8)
            {
                return false;
            }

            // each character should be a number
            return IsDigitInput(text);
        }
        /// <summary>
        /// Any digit string of up to 16 characters passes, including an empty one.
        /// </summary>
        public static bool IsValidPassword(String text)
        {
            // check min and max input
            if (text.Length < MIN_PASSWD_LENGTH || text.Length > MAX_PASSWD_LENGTH)
            {
                return false;
            }

            // each character should be a number
            return IsDigitInput(text);
        }
        /// <summary>
        /// True for an empty string; Char.IsDigit decides each character.
        /// </summary>
        public static bool IsDigitInput(String text)
        {
            foreach (Char ch in text)
            {
                if (!Char.IsDigit(ch))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsAscii(Char ch)
        {
            // Only code points 0–127 count as ASCII.
            if (Convert.ToInt32(ch) > 127)
            {
                return false;
            }
            return true;
        }

        public static bool IsAscii(String text)
        {
            foreach (Char ch in text)
            {
                if (!IsAscii(ch))
                {
                    return false;
                }
            }
            return true;
        }

        public static string GetText(TextBox txtBox, string input)
        {
            // Builds the text the box would hold if input replaced the current selection, so a
            // change can be checked before it is applied; "1234" with a selection at 1 of length 2
            // and input "9" gives "194".
            return txtBox.Text.Substring(0, txtBox.SelectionStart)
                                + input
                                + txtBox.Text.Substring(txtBox.SelectionStart + txtBox.SelectionLength);
        }

        public static string GetText(ComboBox cmbBox, string input)
        {
            // Same replacement of the selection, for a combo box.
            return cmbBox.Text.Substring(0, cmbBox.SelectionStart)
                                + input
                                + cmbBox.Text.Substring(cmbBox.SelectionStart + cmbBox.SelectionLength);
        }
        #endregion
    
    }
}
