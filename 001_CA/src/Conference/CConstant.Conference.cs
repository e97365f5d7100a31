namespace CA.Main
{
    /// <summary>
    /// Texts of the conference windows that the other conference texts do not cover.
    /// </summary>
    public partial class CConstant
    {
        public string CONF_CRW_ENDCONFERENCE = T("End Conference");
        public string CONF_CMW_START = T("Start");
        public string CONF_CMW_JOIN = T("Join");
        public string CONF_CMW_STATUSIDLE = T("Idle");
        public string CONF_CMW_STATUSCONFERENCE = T("In conference");
        public string CONF_AGM_NAME = T("Name:");
        public string CONF_AGM_NUMBER = T("Number:");
    }
}
