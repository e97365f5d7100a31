namespace Lorvolin.CA.OutlookIntegrationCommon.Connection
{
    /// <summary>
    /// State of the add-in's connection to the assistant's service.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connected
    }

    public delegate void ConnectionStateChangedEventHandler(ConnectionState state);

    /// <summary>
    /// Holds the add-in's one connection to the assistant.
    /// </summary>
    public class DataConnectorManager
    {
        public static readonly DataConnectorManager Instance = new DataConnectorManager();

        private DataConnectorManager()
        {
            LoginConnector = new LoginConnector();
        }

        public LoginConnector LoginConnector { get; private set; }
    }
}
