/*
 * Holds one contact's fields as plain settable properties, with no validation or behaviour of its
 * own, so any string property may be null. Since nothing else is declared, these properties alone
 * satisfy IContactContextMenu.
 */
namespace Lorvolin.CA.OutlookIntegrationCommon.Contact
{
    using System;
    using Lorvolin.CA.OutlookIntegrationCommon.Interface;

    /// <summary>
    /// The add-in's copy of one address-book contact.
    /// </summary>
    public class OutlookContactInfo : IContactContextMenu
    {
        public string EntryId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset CreationTime reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime CreationTime { get; set; }

        public string Email1 { get; set; }

        public string Email2 { get; set; }

        public string Email3 { get; set; }

        public string PhoneAssistant { get; set; }

        public string PhoneBusiness { get; set; }

        public string PhoneBusiness2 { get; set; }

        public string PhoneCallback { get; set; }

        public string PhoneCar { get; set; }

        public string PhoneCompanyMain { get; set; }

        public string PhoneHome { get; set; }

        public string PhoneHome2 { get; set; }

        public string PhoneISDNNumber { get; set; }

        public string PhoneMobile { get; set; }

        public string PhoneOther { get; set; }

        public string PhonePrimary { get; set; }
    }
}
