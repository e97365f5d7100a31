using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;


namespace VMA
{
    /// <summary>
    /// Base for one ini file's settings: a default set, conversion to key=value lines, and parsing
    /// those lines back.
    /// </summary>
    abstract class CFileData
    {
        /// <summary>
        /// 設定預設值
        /// </summary>
        public abstract void SetDefaultParameter();

        /// <summary>
        ///  儲存在memory中的所有設定換成字串
        /// </summary>
        /// <param name="cFileData"></param>
        /// <param name="alList"></param>
        /// <returns></returns>
        public abstract ArrayList GetArrayList(CFileData cFileData, ArrayList alList);
        
        /// <summary>
        /// 將字串轉成class 
        /// </summary>
        /// <param name="mAlArgument"></param>
        /// <returns></returns>
        public abstract CFileData ExtractValues(params ArrayList[] mAlArgument);

        /// <summary>
        /// 把設定的字串 格式更換成 ＸＸＸ=OOO;
        ///  EX : LanguageCode = 1;
        /// </summary>
        /// <param name="strArg"></param>
        /// <param name="strData"></param>
        /// <returns></returns>
        protected string FormatString(string strArg, string strData)
        {
            StringBuilder sb = new StringBuilder();
            sb = sb.Append(strArg);
            sb = sb.Append('=');
            sb = sb.Append(strData);
            sb = sb.Append(';');
            return sb.ToString();
        }

        /// <summary>
        /// 取得字串中的設定值
        /// LanguageCode = 2;
        /// 把　”２”　EXTRACT出來
        /// </summary>
        /// <param name="strLine"></param>
        /// <returns></returns>
        protected string ExtractString(string strLine)    // strLine 為一整行
        {          
            // extract out valid content
            StringBuilder sb = new StringBuilder();
            sb = sb.Append(strLine);

            // A line starting with ';' keeps it; otherwise the first ';' is removed, and a line
            // without one throws here.
            if (strLine.IndexOf(';') != 0)
            {
                sb = sb.Remove(strLine.IndexOf(';'), 1);
            }


            int nRemainString = strLine.IndexOf('=') + 1;
            // The length assumes one trailing character after the value, e.g. "LanguageCode=2;"
            // gives "2".
            int nLength = strLine.Length - (strLine.IndexOf('=') + 1) - 1;

            return sb.ToString(nRemainString, nLength);
        }

    }
}
