/*
 * Defines the base for settings records stored as lines of text: CFileData gives helpers for the
 * key=value; line format and three abstract operations, resetting defaults, turning an object into
 * lines, and building an object from lines read back. CUMASettingData holds the logging and
 * call-timer settings. Its ExtractValues scans the [Debug] and [Timer] line lists for known keys
 * and resets every field to its default if any value fails to parse. Its GetArrayList either
 * builds a fresh two-section list or rewrites matching lines of an existing list in place and
 * inserts any setting line still missing.
 */
using System;
using System.Collections;

namespace UMA
{
	/// <summary>
	/// 全クラスの抽象機能クラス
	/// </summary>
	internal abstract class CFileData
	{
        /// <summary>
        /// 指定された書き込み用文字を取得
        /// </summary>
        /// <param name="strArg">クラス変数</param>
        /// <param name="strData">文字列型変数</param>
        /// <returns>書き込み用文字</returns>
        protected static string FormatString(string strArg, string strData)
        {
            // E.g. ("LOGNUM", "5") gives "LOGNUM=5;".
            System.Text.StringBuilder sbWrite = new System.Text.StringBuilder();
            sbWrite = sbWrite.Append(strArg);
            sbWrite = sbWrite.Append('=');
            sbWrite = sbWrite.Append(strData);
            sbWrite = sbWrite.Append(';');
            return sbWrite.ToString();
        }

        /// <summary>
        /// 指定された(=値;)の構造文字列を分離する
        /// </summary>
        /// <param name="strLine">読み込んだ行文字列</param>
        /// <returns>値文字列</returns>
        protected static string ExtractString(string strLine)
        {
            System.Text.StringBuilder sbWrite = new System.Text.StringBuilder();
            sbWrite = sbWrite.Append(strLine);
            // The first ';' is removed from the copy, and the returned range ends one character
            // short of the original length to match.
            if (strLine.IndexOf(';') != 0)
            {
                sbWrite = sbWrite.Remove(strLine.IndexOf(';'), 1);
            }
            int istart = strLine.IndexOf('=') + 1;
            int ilength = strLine.Length - (strLine.IndexOf('=') + 1) - 1;

            // Traced for "LOGNUM=5;": the ';' at index 8 is removed giving "LOGNUM=5", istart is 7
            // and ilength is 9 - 7 - 1 = 1, so the result is "5".
            return sbWrite.ToString(istart, ilength);
        }
		
		/// <summary>
		/// クラス初期化
		/// </summary>
		public abstract void SetDefaultParameter();

		/// <summary>
		/// 文字列配列に格納する
		/// </summary>
		/// <param name="cFileData">CFileData型変数</param>
		/// <param name="alList">書き込むデータを格納しているリスト</param>
		/// <returns>書き込んだリスト</returns>
		public abstract ArrayList GetArrayList(CFileData cFileData,ArrayList alList);

		/// <summary>
		/// ファイルから読み込んだ値を格納する配列を抽出し値を分離し格納する
		/// </summary>
		/// <param name="mAlArgument">ファイルから読み込んだ値を格納する配列</param>
		/// <returns>読み込んだデータを格納しているクラス</returns>
		public abstract CFileData ExtractValues(params ArrayList[] mAlArgument);
    }
	
	/// <summary>
	/// 【Data説明】
	/// 接続UMデータ格納用クラス
	/// </summary>
	internal class CUMASettingData : CFileData
	{
		#region メンバ変数
		/// <summary>
		/// LOGファイル保存フラグ
		/// </summary>
		public bool m_bLogEn = false;

		/// <summary>
		/// LOGファイル保存場所文字列
		/// </summary>
		public string m_strLogPath = @"Log\";

		/// <summary>
		/// 保存するLOGファイルのサイズ
		/// </summary>
		public int m_iLogSize = 1024;

		/// <summary>
		/// 保存するLOGファイルの数
		/// </summary>
		public int m_iLogNum = 5;

		/// <summary>
		/// 通話時間計測スケジュールイベント実行間隔
		/// </summary>
		public int m_iCallTimer = 5;
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CUMASettingData()
		{
		}
		
		/// <summary>
		/// ファイルから読み込んだ値を格納する配列を抽出し値を分離し格納する
		/// </summary>
		/// <param name="argAlArray">ファイルから読み込んだ値を格納する配列</param>
		/// <returns>読み込んだデータを格納しているクラス</returns>
		public override CFileData ExtractValues(params ArrayList[] argAlArray)
		{
			// Element 0 holds the [Debug] section lines and element 1 the [Timer] lines.
			ArrayList alDebug = argAlArray[0];
			ArrayList alTimer = argAlArray[1];
			CUMASettingData objRtn = new CUMASettingData();

			try
			{
				for (int i = 0; i < alDebug.Count; i++)
				{
					// Keys are matched by substring in an else-if chain, so a line containing
					// several key names is read as the first one tested.
					if (((string)alDebug[i]).Contains("LOGEN"))
					{
						objRtn.m_bLogEn = Convert.ToBoolean(ExtractString((string)alDebug[i]));
					}
					else if (((string)alDebug[i]).Contains("LOGPATH"))
					{
						objRtn.m_strLogPath = ExtractString((string)alDebug[i]);
					}
					else if (((string)alDebug[i]).Contains("LOGNUM"))
					{
						objRtn.m_iLogNum = Convert.ToInt32(ExtractString((string)alDebug[i]));
					}
					else if (((string)alDebug[i]).Contains("LOGSIZE(KB)"))
					{
						objRtn.m_iLogSize = Convert.ToInt32(ExtractString((string)alDebug[i]));
					}
				}

				for (int i = 0; i < alTimer.Count; i++)
				{
					if (((string)alTimer[i]).Contains("CALLCONNECTION(S)"))
					{
						objRtn.m_iCallTimer = Convert.ToInt32(ExtractString((string)alTimer[i]));
					}
				}
			}
			catch
			{
				// Any failure, such as a value that is not a bool or an int, resets all fields,
				// including those already parsed.
				objRtn.SetDefaultParameter();
			}
			return objRtn;
		}

		/// <summary>
		/// クラス初期化
		/// </summary>
		public override void SetDefaultParameter()
		{
			// These match the field initializers, so a reset object equals a newly constructed
			// one.
			m_strLogPath = @"Log\";
			m_bLogEn = false;
			m_iLogSize = 1024;
			m_iLogNum = 5;
			m_iCallTimer = 5;
		}

		/// <summary>
		/// 文字列配列に格納する
		/// </summary>
		/// <param name="argCFileData">書き込むCFileData型データ</param>
		/// <param name="argAlLogger">書き込むデータを格納しているリスト</param>
		/// <returns>書き込んだリスト</returns>
		public override ArrayList GetArrayList(CFileData argCFileData, ArrayList argAlLogger)
		{
			CUMASettingData mData = (CUMASettingData)argCFileData;
			string strTemp;

			if (argAlLogger == null)
			{
				// A null list produces fresh content: the [Debug] section, a blank line, then the
				// [Timer] section.
				argAlLogger = new ArrayList();
				argAlLogger.Add("[Debug]");
				argAlLogger.Add(FormatString("LOGEN", Convert.ToString(mData.m_bLogEn)));
				argAlLogger.Add(FormatString("LOGPATH", mData.m_strLogPath));
				argAlLogger.Add(FormatString("LOGNUM", Convert.ToString(mData.m_iLogNum)));
				argAlLogger.Add(FormatString("LOGSIZE(KB)", Convert.ToString(mData.m_iLogSize)));
				argAlLogger.Add("");
				argAlLogger.Add("[Timer]");
				argAlLogger.Add(FormatString("CALLCONNECTION(S)", Convert.ToString(mData.m_iCallTimer)));
			}
			else
			{
				int j;

				for (j = 0; j < argAlLogger.Count; j++)
				{
					strTemp = (string)argAlLogger[j];
					// Lines starting with "//" are left untouched; any other line containing a key
					// is replaced in place by the current value, keeping its position.
					if (strTemp.StartsWith("//") == false)
					{
						if (strTemp.Contains("LOGEN"))
						{
							argAlLogger[j] = FormatString("LOGEN", Convert.ToString(mData.m_bLogEn));
						}

						if (strTemp.Contains("LOGPATH"))
						{
							argAlLogger[j] = FormatString("LOGPATH", mData.m_strLogPath);
						}

						if (strTemp.Contains("LOGNUM"))
						{
							argAlLogger[j] = FormatString("LOGNUM", Convert.ToString(mData.m_iLogNum));
						}

						if (strTemp.Contains("LOGSIZE(KB)"))
						{
							argAlLogger[j] = FormatString("LOGSIZE(KB)", Convert.ToString(mData.m_iLogSize));
						}

						if (strTemp.Contains("CALLCONNECTION(S)"))
						{
							argAlLogger[j] = FormatString("CALLCONNECTION(S)", Convert.ToString(mData.m_iCallTimer));
						}

					}
				}

				// Setting lines still absent are inserted just after the [Debug] header, or at the
				// end if the header had to be appended.
				int iDebug = argAlLogger.IndexOf("[Debug]");
				int iInsert = 0;
				if (iDebug >= 0)
				{
					iInsert = iDebug + 1;
				}
				else
				{
					argAlLogger.Add("[Debug]");
					iInsert = argAlLogger.Count;
				}

				// Contains compares the exact formatted line, so lines already rewritten in the
				// loop above match and are not added twice.
				if (!argAlLogger.Contains(FormatString("LOGSIZE(KB)", Convert.ToString(mData.m_iLogSize))))
				{
					argAlLogger.Insert(iInsert, FormatString("LOGSIZE(KB)", Convert.ToString(mData.m_iLogSize)));
				}
				if (!argAlLogger.Contains(FormatString("LOGNUM", Convert.ToString(mData.m_iLogNum))))
				{
					argAlLogger.Insert(iInsert, FormatString("LOGNUM", Convert.ToString(mData.m_iLogNum)));
				}
				if (!argAlLogger.Contains(FormatString("LOGPATH", mData.m_strLogPath)))
				{
					argAlLogger.Insert(iInsert, FormatString("LOGPATH", mData.m_strLogPath));
				}
				if (!argAlLogger.Contains(FormatString("LOGEN", Convert.ToString(mData.m_bLogEn))))
				{
					// Each line is inserted at the same index, so the final order under the header
					// is LOGEN, LOGPATH, LOGNUM, LOGSIZE(KB).
					argAlLogger.Insert(iInsert, FormatString("LOGEN", Convert.ToString(mData.m_bLogEn)));
				}

				// The same lookup and insertion rule is repeated for the [Timer] section and its
				// single key.
				iDebug = argAlLogger.IndexOf("[Timer]");
				iInsert = 0;
				if (iDebug >= 0)
				{
					iInsert = iDebug + 1;
				}
				else
				{
					argAlLogger.Add("[Timer]");
					iInsert = argAlLogger.Count;
				}
				if (!argAlLogger.Contains(FormatString("CALLCONNECTION(S)", Convert.ToString(mData.m_iCallTimer))))
				{
					argAlLogger.Insert(iInsert, FormatString("CALLCONNECTION(S)", Convert.ToString(mData.m_iCallTimer)));
				}
			}

			return argAlLogger;

		}
	}
}
