using System;
using System.Globalization;
using System.IO;
using CA.DataBase;
using LoggerIF;
using Microsoft.Win32;

namespace CA.Login
{
    /// <summary>
    /// The trial time of the trial modes (Pro trial, Console trial): TRIAL_DAYS days from the first
    /// run. The first-run and last-run dates are kept twice, in the trial file beside the databases
    /// and under the program's registry key, so that removing one of them does not start a new
    /// trial (copyData puts back the one that is missing). A trial is over when its time has
    /// passed, or when the clock is behind the last run (dates turned back).
    /// </summary>
    public static class TrialValidation
    {
        public const int TRIAL_DAYS = 60;
        private const string TRIAL_FILE = "$TRIAL$";
        private const string REG_KEY = "SOFTWARE\\Lorvolin\\Communication Assistant\\Trial";
        private const string DATE_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>The first run, as shown in the trial message.</summary>
        public static string strFirstRun = string.Empty;
        /// <summary>The end of the trial, as shown in the trial message.</summary>
        public static string strExpired = string.Empty;

        private static string TrialFilePath
        {
            get { return Path.Combine(CDB_SETTING.m_defaultPath ?? string.Empty, TRIAL_FILE); }
        }

        /// <summary>True when the trial file exists.</summary>
        public static bool firstFileExist()
        {
            return File.Exists(TrialFilePath);
        }

        /// <summary>True when a trial was started on this machine (file or registry record).</summary>
        public static bool fileExistenceValidation()
        {
            DateTime first, last;
            bool found = ReadFile(out first, out last) || ReadRegistry(out first, out last);
            if (found)
            {
                SetStrings(first);
            }
            return found;
        }

        /// <summary>True when the trial is over (or its dates can't be trusted).</summary>
        public static bool getExpired()
        {
            DateTime first, last;
            if (!ReadRecord(out first, out last))
            {
                // A trial was started but its record can't be read: it is not granted again.
                return true;
            }
            SetStrings(first);
            DateTime now = DateTime.Now;
            return now > first.AddDays(TRIAL_DAYS) || now < last || now < first;
        }

        /// <summary>Records this run (starting the trial on the first one).</summary>
        public static void saveLastRunDate()
        {
            DateTime first, last;
            DateTime now = DateTime.Now;
            if (!ReadRecord(out first, out last))
            {
                first = now;
                last = now;
            }
            if (now > last)
            {
                last = now;
            }
            SetStrings(first);
            Write(first, last);
        }

        /// <summary>Puts the record back where it is missing (file or registry).</summary>
        public static void copyData()
        {
            DateTime first, last;
            bool inFile = ReadFile(out first, out last);
            DateTime rFirst, rLast;
            bool inRegistry = ReadRegistry(out rFirst, out rLast);
            if (inFile && inRegistry)
            {
                // Both there: the earlier start and the later run hold.
                Write(first < rFirst ? first : rFirst, last > rLast ? last : rLast);
            }
            else if (inFile)
            {
                Write(first, last);
            }
            else if (inRegistry)
            {
                Write(rFirst, rLast);
            }
        }

        private static bool ReadRecord(out DateTime first, out DateTime last)
        {
            copyData();
            return ReadFile(out first, out last) || ReadRegistry(out first, out last);
        }

        private static void SetStrings(DateTime first)
        {
            strFirstRun = first.ToString("d", CultureInfo.CurrentCulture);
            strExpired = first.AddDays(TRIAL_DAYS).ToString("d", CultureInfo.CurrentCulture);
        }

        private static bool ReadFile(out DateTime first, out DateTime last)
        {
            first = last = DateTime.MinValue;
            try
            {
                if (!File.Exists(TrialFilePath))
                {
                    return false;
                }
                string[] lines = File.ReadAllLines(TrialFilePath);
                return lines.Length >= 2 && Parse(lines[0], out first) && Parse(lines[1], out last);
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[TrialValidation] read file: " + ex.Message);
                return false;
            }
        }

        private static bool ReadRegistry(out DateTime first, out DateTime last)
        {
            first = last = DateTime.MinValue;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_KEY))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    return Parse(Convert.ToString(key.GetValue("FirstRun")), out first) && Parse(Convert.ToString(key.GetValue("LastRun")), out last);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[TrialValidation] read registry: " + ex.Message);
                return false;
            }
        }

        private static void Write(DateTime first, DateTime last)
        {
            string f = first.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
            string l = last.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
            try
            {
                if (!string.IsNullOrEmpty(CDB_SETTING.m_defaultPath))
                {
                    Directory.CreateDirectory(CDB_SETTING.m_defaultPath);
                    File.WriteAllLines(TrialFilePath, new[] { f, l });
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[TrialValidation] write file: " + ex.Message);
            }
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_KEY))
                {
                    key.SetValue("FirstRun", f);
                    key.SetValue("LastRun", l);
                }
            }
            catch (Exception ex)
            {
                CErrorLog.writeError("[TrialValidation] write registry: " + ex.Message);
            }
        }

        private static bool Parse(string text, out DateTime value)
        {
            return DateTime.TryParseExact(text, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }
    }
}
