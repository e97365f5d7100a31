namespace Lorvolin.CA.OutlookIntegrationCommon.Controller
{
    using Lorvolin.CA.OutlookIntegrationCommon.Connection;
    using Lorvolin.CA.OutlookIntegrationServiceContracts;

    /// <summary>
    /// What the add-in's menus and buttons act through: the assistant's service on the current
    /// connection.
    /// </summary>
    public class Controller
    {
        public ICAOIService Service
        {
            get { return DataConnectorManager.Instance.LoginConnector.Service; }
        }
    }
}
