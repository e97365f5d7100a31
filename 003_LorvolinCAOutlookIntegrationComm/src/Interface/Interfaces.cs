namespace Lorvolin.CA.OutlookIntegrationCommon.Interface
{
    using System;
    using System.Collections.Generic;
    using Lorvolin.CA.OutlookIntegrationCommon.Controller;
    using Lorvolin.CA.OutlookIntegrationCommon.Login;

    /// <summary>
    /// A part of the add-in that is set up when the add-in starts and cleaned up when it stops.
    /// </summary>
    public interface IManager
    {
        void Initialize();

        void Deinitialize();
    }

    /// <summary>
    /// The add-in as its managers see it.
    /// </summary>
    public interface IAddIn
    {
        Controller Controller { get; }

        IOutlookContactManager OutlookContactManager { get; }
    }

    /// <summary>
    /// The right-click menu of a contact, sender or recipient, made of items built by CreateMenuItem.
    /// </summary>
    public interface IContactMenu
    {
        int ContextMenuItems { get; }

        void SetController(Controller controller);

        void ResetController();

        void ClearAll();

        object CreateMenuItem(IContactContextMenu info, Controller controller, bool isSender);

        void AddRecipient(object menuItem);

        void AddSender(object menuItem);
    }

    /// <summary>
    /// An address-book contact as the add-in keeps it.
    /// </summary>
    public interface IContactContextMenu
    {
        string EntryId { get; set; }

        string Name { get; set; }

        DateTime CreationTime { get; set; }

        string Email1 { get; set; }

        string Email2 { get; set; }

        string Email3 { get; set; }

        string PhoneAssistant { get; set; }

        string PhoneBusiness { get; set; }

        string PhoneBusiness2 { get; set; }

        string PhoneCallback { get; set; }

        string PhoneCar { get; set; }

        string PhoneCompanyMain { get; set; }

        string PhoneHome { get; set; }

        string PhoneHome2 { get; set; }

        string PhoneISDNNumber { get; set; }

        string PhoneMobile { get; set; }

        string PhoneOther { get; set; }

        string PhonePrimary { get; set; }
    }

    public interface IOutlookContactManager : IManager
    {
        IContactContextMenu GetFirstOutlookContactInfoByNumber(string number);

        List<IContactContextMenu> GetAllOutlookContactInfoByEmail(string email);

        List<IContactContextMenu> GetAllOutlookContactInfoByNumber(string number);

        object GetOutlookContactItemByEntryId(string entryId);

        void AddInspector(object wrappedInspector);

        void RemoveInspector(Guid wrappedInspectorGuid);

        void AddExplorer(object wrappedExplorer);

        void RemoveExplorer(Guid wrappedExplorerGuid);
    }

    public interface IAccountManager : IManager
    {
        event LoginStatusChangeEventHandler LoginStatusChanged;

        event LicenseTypeChangeEventHandler LicenseTypeChanged;

        bool IsLoggedIn { get; }

        LicenseType LicenseType { get; }

        UserData UserData { get; }
    }
}
