namespace CA.Common
{
    /// <summary>
    /// Shared values of the option table.
    /// </summary>
    internal static class CommonConstants
    {
        /// <summary>
        /// SELECTED_LANG: 0, one of the preset languages (PRE_LANG names it); 1, an added language
        /// file (see CGeneralComm.IsAdditionalLanguage).
        /// </summary>
        public enum eLanguage
        {
            Foreign = 0,
            Additional = 1
        }
    }
}
