namespace VMA
{
    /// <summary>
    /// Strings shared by the settings files.
    /// </summary>
    public class CCommonStr
    {
        /// <summary>
        /// Settings folder under the application data folder: CDefine.fileSubFolder without its
        /// leading separator.
        /// </summary>
        public static readonly string m_strFileSettingPath = CDefine.fileSubFolder.Substring(1);
    }
}
