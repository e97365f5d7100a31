namespace CA.Main
{
    /// <summary>
    /// The mail-client add-in facade and the TSP CRM link of a logged-in CA (created after the
    /// acquisition, dropped on disconnection).
    /// </summary>
    public partial class CMain
    {
        internal CAOIServiceHost.CAOIFacade outlookAddin = null;
        internal CA.CRM.CCATspCRM m_CATspCRM = null;
    }
}
