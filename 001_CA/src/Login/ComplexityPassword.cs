using System;
using LoggerIF;
using Microsoft.Win32;

namespace CA.Login
{
    /// <summary>
    /// The password rules of the CA (a new login password must pass them) and the program's own
    /// registry values.
    /// </summary>
    public class ComplexityPassword
    {
        private const string REG_PATH = "SOFTWARE\\Lorvolin\\Communication Assistant";
        public const int MIN_LENGTH = 4;
        public const int MAX_LENGTH = 16;

        private static readonly ComplexityPassword m_Instance = new ComplexityPassword();

        public static ComplexityPassword GetInstance
        {
            get { return m_Instance; }
        }

        /// <summary>The value under the program's key that names its settings sub key.</summary>
        public readonly string strKeyName = "SubKey";

        /// <summary>A value under the program's registry key, or "" when it is not there.</summary>
        public string Read(string strName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_PATH))
                {
                    object value = key == null ? null : key.GetValue(strName);
                    return value == null ? string.Empty : value.ToString();
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[ComplexityPassword] Read " + strName + ": " + ex.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// True when the password may be used: MIN_LENGTH to MAX_LENGTH letters or digits, not one
        /// character repeated, and not a run of consecutive characters (such as 1234 or 4321).
        /// </summary>
        public bool PasswordComplexityChecking(string strPassword)
        {
            if (string.IsNullOrEmpty(strPassword) || strPassword.Length < MIN_LENGTH || strPassword.Length > MAX_LENGTH)
            {
                return false;
            }
            bool same = true, up = true, down = true;
            for (int i = 0; i < strPassword.Length; i++)
            {
                if (!char.IsLetterOrDigit(strPassword[i]))
                {
                    return false;
                }
                if (i > 0)
                {
                    int step = strPassword[i] - strPassword[i - 1];
                    same &= step == 0;
                    up &= step == 1;
                    down &= step == -1;
                }
            }
            return !(same || up || down);
        }
    }
}
