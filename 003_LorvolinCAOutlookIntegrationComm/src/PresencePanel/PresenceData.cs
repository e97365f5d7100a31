namespace Lorvolin.CA.OutlookIntegrationCommon.PresencePanel
{
    using Lorvolin.CA.OutlookIntegrationDataContracts;

    /// <summary>
    /// Presence Data Class.
    /// </summary>
    public class PresenceData
    {
        /// <summary>
        /// Gets or sets Asscociate Id
        /// </summary>
        public int AsscId { get; set; }

        /// <summary>
        /// Gets or sets Phone Number
        /// </summary>
        public string PhoneOffice { get; set; }

        /// <summary>
        /// Gets or sets typing status text
        /// </summary>
        public string PresenceText { get; set; }

        /// <summary>
        /// Gets or sets Phone Status
        /// </summary>
        public PhoneStatus PhoneStatus { get; set; }

        /// <summary>
        /// Gets or sets PC Status
        /// </summary>
        public PCStatus PCStatus { get; set; }
    }
}
