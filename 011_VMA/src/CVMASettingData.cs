/*
 * Converts logging and call-timer settings between an object and the lines of a sectioned settings
 * text. ExtractValues scans the first line list for logging keys and the second list for the
 * call-connection key. GetArrayList either builds a fresh [Debug]/[Timer] listing or rewrites an
 * existing one in place. Both methods find entries by substring match on the key text, so they
 * must use the same key strings. A parse failure resets every field to the defaults shared by the
 * field initializers and SetDefaultParameter.
 */
namespace VMA
{
    using System;
    using System.Collections;

    internal class CVMASettingData : CFileData
    {
        public bool m_bLogEn;
        public string m_strLogPath = @"Log\";
        /// <summary>
        /// The default of 1024 is read from and written to the LOGSIZE(KB) key.
        /// </summary>
        public int m_iLogSize = 0x400;
        public int m_iLogNum = 5;
        /// <summary>
        /// This value is stored under the CALLCONNECTION(S) key in the [Timer] section.
        /// </summary>
        public int m_iCallTimer = 30;

        public override CFileData ExtractValues(params ArrayList[] argAlArray)
        {
            // argAlArray must hold at least two lists, or the indexing throws before the try
            // block.
            ArrayList list = argAlArray[0];
            ArrayList list2 = argAlArray[1];
            CVMASettingData data = new CVMASettingData();
            try
            {
                int num;
                for (num = 0; num < list.Count; num++)
                {
                    // Matching uses Contains, and the first branch that matches wins. A line
                    // holding several key names sets only the field tested earliest.
                    if (((string) list[num]).Contains("LOGEN"))
                    {
                        data.m_bLogEn = Convert.ToBoolean(base.ExtractString((string) list[num]));
                    }
                    else if (((string) list[num]).Contains("LOGPATH"))
                    {
                        data.m_strLogPath = base.ExtractString((string) list[num]);
                    }
                    else if (((string) list[num]).Contains("LOGNUM"))
                    {
                        data.m_iLogNum = Convert.ToInt32(base.ExtractString((string) list[num]));
                    }
                    else if (((string) list[num]).Contains("LOGSIZE(KB)"))
                    {
                        data.m_iLogSize = Convert.ToInt32(base.ExtractString((string) list[num]));
                    }
                }
                for (num = 0; num < list2.Count; num++)
                {
                    if (((string) list2[num]).Contains("CALLCONNECTION(S)"))
                    {
                        data.m_iCallTimer = Convert.ToInt32(base.ExtractString((string) list2[num]));
                    }
                }
            }
            catch
            {
                // One bad value discards every value already read and restores all defaults, not
                // just the failing field. For example, LOGNUM text that Convert.ToInt32 rejects
                // also resets LOGPATH.
                data.SetDefaultParameter();
            }
            return data;
        }

        public override ArrayList GetArrayList(CFileData argCFileData, ArrayList argAlLogger)
        {
            string str;
            CVMASettingData data = (CVMASettingData) argCFileData;
            // With no existing lines, a complete listing is built: [Debug] with four logging
            // entries, a blank separator, then [Timer] with the call-connection entry.
            if (argAlLogger == null)
            {
                argAlLogger = new ArrayList();
                argAlLogger.Add("[Debug]");
                argAlLogger.Add(base.FormatString("LOGEN", Convert.ToString(data.m_bLogEn)));
                argAlLogger.Add(base.FormatString("LOGPATH", data.m_strLogPath));
                argAlLogger.Add(base.FormatString("LOGNUM", Convert.ToString(data.m_iLogNum)));
                argAlLogger.Add(base.FormatString("LOGSIZE(KB)", Convert.ToString(data.m_iLogSize)));
                argAlLogger.Add("");
                argAlLogger.Add("[Timer]");
                argAlLogger.Add(base.FormatString("CALLCONNECTION(S)", Convert.ToString(data.m_iCallTimer)));
                return argAlLogger;
            }
            for (int i = 0; i < argAlLogger.Count; i++)
            {
                str = (string) argAlLogger[i];
                // Lines starting with // are skipped, so commented-out entries keep their text.
                if (!str.StartsWith("//"))
                {
                    // These are separate ifs rather than else-if. A line containing several key
                    // names ends up with the value of the last key that matches.
                    if (str.Contains("LOGEN"))
                    {
                        argAlLogger[i] = base.FormatString("LOGEN", Convert.ToString(data.m_bLogEn));
                    }
                    if (str.Contains("LOGPATH"))
                    {
                        argAlLogger[i] = base.FormatString("LOGPATH", data.m_strLogPath);
                    }
                    if (str.Contains("LOGNUM"))
                    {
                        argAlLogger[i] = base.FormatString("LOGNUM", Convert.ToString(data.m_iLogNum));
                    }
                    if (str.Contains("LOGSIZE(KB)"))
                    {
                        argAlLogger[i] = base.FormatString("LOGSIZE(KB)", Convert.ToString(data.m_iLogSize));
                    }
                    if (str.Contains("CALLCONNECTION(S)"))
                    {
                        argAlLogger[i] = base.FormatString("CALLCONNECTION(S)", Convert.ToString(data.m_iCallTimer));
                    }
                }
            }
            // Entries not rewritten above are inserted just after [Debug]. If the header is
            // missing, it is appended and the inserts go to the end of the list.
            int num = argAlLogger.IndexOf("[Debug]");
            int count = 0;
            if (num >= 0)
            {
                count = num + 1;
            }
            else
            {
                argAlLogger.Add("[Debug]");
                count = argAlLogger.Count;
            }
            // Presence is checked by exact equality with the formatted line, so a commented-out
            // entry does not count. All inserts use the same index, starting with LOGSIZE, so the
            // final order reads LOGEN, LOGPATH, LOGNUM, LOGSIZE(KB).
            if (!argAlLogger.Contains(base.FormatString("LOGSIZE(KB)", Convert.ToString(data.m_iLogSize))))
            {
                argAlLogger.Insert(count, base.FormatString("LOGSIZE(KB)", Convert.ToString(data.m_iLogSize)));
            }
            if (!argAlLogger.Contains(base.FormatString("LOGNUM", Convert.ToString(data.m_iLogNum))))
            {
                argAlLogger.Insert(count, base.FormatString("LOGNUM", Convert.ToString(data.m_iLogNum)));
            }
            if (!argAlLogger.Contains(base.FormatString("LOGPATH", data.m_strLogPath)))
            {
                argAlLogger.Insert(count, base.FormatString("LOGPATH", data.m_strLogPath));
            }
            if (!argAlLogger.Contains(base.FormatString("LOGEN", Convert.ToString(data.m_bLogEn))))
            {
                argAlLogger.Insert(count, base.FormatString("LOGEN", Convert.ToString(data.m_bLogEn)));
            }
            // The [Timer] position is looked up again because the [Debug] inserts may have shifted
            // every later line.
            num = argAlLogger.IndexOf("[Timer]");
            count = 0;
            if (num >= 0)
            {
                count = num + 1;
            }
            else
            {
                argAlLogger.Add("[Timer]");
                count = argAlLogger.Count;
            }
            if (!argAlLogger.Contains(base.FormatString("CALLCONNECTION(S)", Convert.ToString(data.m_iCallTimer))))
            {
                argAlLogger.Insert(count, base.FormatString("CALLCONNECTION(S)", Convert.ToString(data.m_iCallTimer)));
            }
            return argAlLogger;
        }

        /// <summary>
        /// These values match the field initializers, so a freshly constructed object and a reset
        /// one hold the same settings.
        /// </summary>
        public override void SetDefaultParameter()
        {
            this.m_strLogPath = @"Log\";
            this.m_bLogEn = false;
            this.m_iLogSize = 0x400;
            this.m_iLogNum = 5;
            this.m_iCallTimer = 30;
        }
    }
}
