/*
 * Turns the [Initial] and [SaveFile] lines of VMClient.ini into a CClientFileData and back.
 * ExtractValues scans the two lists of section lines by key prefix and fills a new object.
 * GetArrayList updates an existing list of lines in place through Put, or builds the whole file
 * when there is none. SetDefaultParameter restores the same values the field initializers give,
 * and ExtractValues falls back to it when parsing fails.
 */
namespace VMA
{
    using System;
    using System.Collections;

    /// <summary>
    /// Settings of VMClient.ini: [Initial] AUTO, IP, MBX, TIMER, REVERSAL and [SaveFile] SAVEPATH.
    /// MBX stays on the line right after IP, because 001_CA rewrites those two lines.
    /// </summary>
    internal class CClientFileData : CFileData
    {
        public CDefine.loginMode m_LoginMode = CDefine.loginMode.Manual;
        public int m_iLogoutTimer = 0;
        public string m_strLoginIP = "";
        public string m_strLoginMBX = "";
        /// <summary>
        /// Seven comma-separated values by default; ExtractValues copies the stored text as it is,
        /// without checking how many values it holds.
        /// </summary>
        public string m_strReversal = "0,0,0,0,0,0,0";
        public string m_strSavePath = "";

        public override CFileData ExtractValues(params ArrayList[] argAlArray)
        {
            // argAlArray[0] holds the [Initial] lines and argAlArray[1] the [SaveFile] lines; both
            // are read before the try, so callers must pass both lists.
            ArrayList list = argAlArray[0];
            ArrayList list2 = argAlArray[1];
            // Values go into a new object rather than this one, so the instance that is called
            // keeps its own settings.
            CClientFileData data = new CClientFileData();
            try
            {
                foreach (string line in list)
                {
                    if (line.StartsWith(CDefine.argAutoLogin + "="))
                    {
                        // The number is cast to the enum without a range check, so any integer is
                        // kept; text that is not a number, an empty value included, makes
                        // Convert.ToInt32 throw and sends control to the catch.
                        data.m_LoginMode = (CDefine.loginMode)Convert.ToInt32(base.ExtractString(line));
                    }
                    else if (line.StartsWith(CDefine.argIP + "="))
                    {
                        data.m_strLoginIP = base.ExtractString(line);
                    }
                    else if (line.StartsWith(CDefine.argMBX + "="))
                    {
                        data.m_strLoginMBX = base.ExtractString(line);
                    }
                    else if (line.StartsWith(CDefine.argLogoutTimer + "="))
                    {
                        data.m_iLogoutTimer = Convert.ToInt32(base.ExtractString(line));
                    }
                    else if (line.StartsWith(CDefine.argReversal + "="))
                    {
                        data.m_strReversal = base.ExtractString(line);
                    }
                }
                foreach (string line in list2)
                {
                    if (line.StartsWith(CDefine.argSavePath + "="))
                    {
                        data.m_strSavePath = base.ExtractString(line);
                    }
                }
            }
            catch
            {
                // One bad line resets every field of the new object, including those already read,
                // so a failed read never returns a mix of file values and defaults.
                data.SetDefaultParameter();
            }
            return data;
        }

        /// <summary>
        /// Rewrites the lines of the file in place; a missing line is added under its section,
        /// and a missing section at the end. With no lines yet the whole file is built.
        /// </summary>
        public override ArrayList GetArrayList(CFileData argCFileData, ArrayList argAlClient)
        {
            // The cast requires a CClientFileData; any other CFileData throws here.
            CClientFileData data = (CClientFileData)argCFileData;
            if (argAlClient == null)
            {
                argAlClient = new ArrayList();
                // A new file starts as the [Initial] title, a blank line and the [SaveFile] title;
                // the Put calls below then add the keys under each title.
                argAlClient.Add(CDefine.STRINITIAL);
                argAlClient.Add("");
                argAlClient.Add(CDefine.STRSAVEMSG);
            }
            // Added in reverse, each right under its section's title, so a new file gets them in
            // this order.
            Put(argAlClient, CDefine.STRSAVEMSG, CDefine.argSavePath, data.m_strSavePath);
            // For a new file, SAVEPATH lands at index 3; REVERSAL, TIMER, MBX, IP and AUTO are
            // then each inserted at index 1, which pushes the earlier ones down and leaves AUTO,
            // IP, MBX, TIMER, REVERSAL in that order.
            Put(argAlClient, CDefine.STRINITIAL, CDefine.argReversal, data.m_strReversal);
            Put(argAlClient, CDefine.STRINITIAL, CDefine.argLogoutTimer, Convert.ToString(data.m_iLogoutTimer));
            Put(argAlClient, CDefine.STRINITIAL, CDefine.argMBX, data.m_strLoginMBX);
            Put(argAlClient, CDefine.STRINITIAL, CDefine.argIP, data.m_strLoginIP);
            Put(argAlClient, CDefine.STRINITIAL, CDefine.argAutoLogin, Convert.ToString((int)data.m_LoginMode));
            return argAlClient;
        }

        /// <summary>
        /// Rewrites the first line that starts with key=, wherever it is and whatever its section,
        /// keeping its position; only when no such line exists is one inserted directly under the
        /// section title, and a missing title is first appended at the end.
        /// </summary>
        private void Put(ArrayList lines, string section, string key, string value)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (((string)lines[i]).StartsWith(key + "="))
                {
                    lines[i] = base.FormatString(key, value);
                    return;
                }
            }
            // IndexOf compares whole lines, so the title line must equal the section string
            // exactly.
            int title = lines.IndexOf(section);
            if (title < 0)
            {
                lines.Add(section);
                title = lines.Count - 1;
            }
            lines.Insert(title + 1, base.FormatString(key, value));
        }

        public override void SetDefaultParameter()
        {
            this.m_LoginMode = CDefine.loginMode.Manual;
            this.m_iLogoutTimer = 0;
            this.m_strLoginIP = "";
            this.m_strLoginMBX = "";
            this.m_strReversal = "0,0,0,0,0,0,0";
            this.m_strSavePath = "";
        }
    }
}
