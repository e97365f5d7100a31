using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using Lorvolin.CA.OutlookIntegrationCommon.AddIn;
using Lorvolin.CA.OutlookIntegrationCommon.Connection;
using Lorvolin.CA.OutlookIntegrationCommon.Contact;
using Lorvolin.CA.OutlookIntegrationCommon.Controller;
using Lorvolin.CA.OutlookIntegrationCommon.Interface;
using Lorvolin.CA.OutlookIntegrationCommon.RibbonXControls;
using Lorvolin.CA.OutlookIntegrationDataContracts;

namespace MailClientAddIn
{
    /// <summary>
    /// Stand-in for the mail client's add-in host: it creates the add-in's managers over an
    /// in-memory address book, connects to the assistant and answers its name look-ups.
    /// </summary>
    public class AddIn : IAddIn
    {
        public AddIn(List<IContactContextMenu> addressBook)
        {
            Controller = new Controller();
            OutlookContactManager = new AddressBookContactManager(addressBook);
            AccountManager = new AccountManager(Controller);
            ContactMenuManager = new ContactMenuManager(this);
        }

        public Controller Controller { get; private set; }

        public IOutlookContactManager OutlookContactManager { get; private set; }

        public AccountManager AccountManager { get; private set; }

        public ContactMenuManager ContactMenuManager { get; private set; }

        /// <summary>
        /// The assistant's own server (CA's serverType.ownServer): a number that is no extension
        /// the assistant told of is dialled there.
        /// </summary>
        public const int OwnServerAsscId = 1;

        /// <summary>
        /// The server (association id) of each extension whose presence the assistant pushed.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> extensionAsscIds = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// Asks the assistant to dial number on its server: an extension's own, else the own
        /// server's, so that the call is made whatever list the assistant shows. An assistant that
        /// has gone is not told of by Mono's net.tcp channel: the first request waits out its
        /// timeout, the next finds the link shut. While none is connected there is no channel.
        /// </summary>
        public void Call(string number)
        {
            int asscId;
            bool extension = extensionAsscIds.TryGetValue(number, out asscId);
            try
            {
                Controller.Service.MakeCall(extension ? asscId : OwnServerAsscId, extension ? PhoneType.Extension : PhoneType.External, number, NameOf(number));
            }
            catch (Exception ex) when (ex is TimeoutException || ex is IOException || Controller.Service == null)
            {
                Console.WriteLine("The assistant did not answer");
            }
        }

        /// <summary>
        /// A call button of a contact menu was clicked (ribbon onAction, the number in its tag).
        /// </summary>
        public void CallRibbonMenuItemClicked(string tag)
        {
            Call(tag);
        }

        public void Start()
        {
            OutlookContactManager.Initialize();
            AccountManager.Initialize();
            ContactMenuManager.Initialize();
            DataConnectorManager.Instance.LoginConnector.NotifyPushEvent += AnswerNameRequest;
            DataConnectorManager.Instance.LoginConnector.Connect();
        }

        public void Stop()
        {
            DataConnectorManager.Instance.LoginConnector.Disconnect();
            DataConnectorManager.Instance.LoginConnector.NotifyPushEvent -= AnswerNameRequest;
            ContactMenuManager.Deinitialize();
            AccountManager.Deinitialize();
            OutlookContactManager.Deinitialize();
        }

        /// <summary>
        /// Names for the assistant's caller numbers, from the address book ("" when unknown). The
        /// answer goes out on a pool thread: Mono's duplex client hands in pushes on the loop that
        /// also receives the replies, so a call from there would wait for its own reply forever.
        /// Extensions' presence pushes tell their servers.
        /// </summary>
        private void AnswerNameRequest(string name, object[] args)
        {
            if (name == "ContactPresenceDataListUpdatedEvent")
            {
                ((List<ContactPresenceData>)args[0]).ForEach(p => extensionAsscIds[p.PhoneOffice] = p.AsscId);
            }
            ThreadPool.QueueUserWorkItem(state => Answer(name, args));
        }

        private void Answer(string name, object[] args)
        {
            // The assistant asks for names as soon as it is connected, which can be before the
            // connection's channel is kept (Connect returns): the answer waits for it, or is
            // dropped when the connection ends.
            Lorvolin.CA.OutlookIntegrationServiceContracts.ICAOIService service = Controller.Service;
            for (int i = 0; service == null && i < 50; i++)
            {
                Thread.Sleep(100);
                service = Controller.Service;
            }
            if (service == null)
            {
                return;
            }
            if (name == "GetOutlookContactName")
            {
                string number = (string)args[0];
                service.GetOutlookContactNameResponse(number, NameOf(number));
            }
            else if (name == "GetOutlookContactNameList")
            {
                service.GetOutlookContactNameListResponse(((List<string>)args[0]).Distinct().ToDictionary(n => n, NameOf));
            }
        }

        private string NameOf(string number)
        {
            IContactContextMenu contact = OutlookContactManager.GetFirstOutlookContactInfoByNumber(number);
            return contact == null ? string.Empty : contact.Name;
        }

        /// <summary>
        /// Reads an address book of lines "Name,Email,Business phone,Mobile phone" after a header.
        /// </summary>
        public static List<IContactContextMenu> ReadAddressBook(string path)
        {
            return File.ReadAllLines(path).Skip(1).Where(line => line.Trim().Length > 0).Select((line, i) =>
            {
                string[] f = line.Split(',');
                return (IContactContextMenu)new OutlookContactInfo { EntryId = "entry" + i, CreationTime = DateTime.Today.AddMinutes(i), Name = f[0], Email1 = f[1], PhoneBusiness = f[2], PhoneMobile = f[3] };
            }).ToList();
        }
    }

    public class AddressBookContactManager : AbstractOutlookContactManager
    {
        private readonly List<IContactContextMenu> addressBook;

        public AddressBookContactManager(List<IContactContextMenu> addressBook)
        {
            this.addressBook = addressBook;
        }

        public override void Initialize()
        {
            SetOutlookContactItemsCapacity(addressBook.Count);
            SetOutlookContactItems(new List<IContactContextMenu>(addressBook));
        }

        public override void Deinitialize()
        {
            ClearOutlookContactItems();
        }

        public override object GetOutlookContactItemByEntryId(string entryId)
        {
            return addressBook.FirstOrDefault(c => c.EntryId == entryId);
        }

        // The stand-in host has no mail windows.
        public override void AddInspector(object wrappedInspector) { }

        public override void RemoveInspector(Guid wrappedInspectorGuid) { }

        public override void AddExplorer(object wrappedExplorer) { }

        public override void RemoveExplorer(Guid wrappedExplorerGuid) { }
    }

    /// <summary>
    /// Right-click menu for a mail's sender (a MailAddress) or for a phone number.
    /// </summary>
    public class ContactMenuManager : AbstractContactMenuManager
    {
        public ContactMenuManager(IAddIn addIn) : base(addIn, typeof(RibbonContactMenu))
        {
        }

        public override IContactMenu PopulateContactMenu(object outlookObject)
        {
            MailAddress sender = (MailAddress)outlookObject;
            ClearListItems();
            // A sender without a display name goes by its address, as in the mail client.
            InsertSenderList(SearchContactList(sender.DisplayName.Length > 0 ? sender.DisplayName : sender.Address, sender.Address, sender.Address));
            return contactMenu;
        }

        public override void PopulateContactMenuForContacts(object outlookObject)
        {
            ClearListItems();
            InsertRecipientList(GetOutlookContacts((string)outlookObject));
        }
    }

    /// <summary>
    /// The menu as ribbon XML: one sub-menu a contact with its call and e-mail buttons, senders
    /// first, then a separator and the recipients.
    /// </summary>
    public class RibbonContactMenu : IContactMenu
    {
        private readonly List<string> senders = new List<string>();
        private readonly List<string> recipients = new List<string>();
        private Controller controller;

        public int ContextMenuItems
        {
            get { return senders.Count + recipients.Count; }
        }

        public void SetController(Controller controller)
        {
            this.controller = controller;
        }

        public void ResetController()
        {
            controller = null;
        }

        public void ClearAll()
        {
            senders.Clear();
            recipients.Clear();
            RibbonXControls.ResetControlIds();
        }

        public object CreateMenuItem(IContactContextMenu info, Controller controller, bool isSender)
        {
            string name = System.Security.SecurityElement.Escape(info.Name);
            StringBuilder xml = new StringBuilder(RibbonXControls.CreateRibbonXmlMenu(RibbonXControls.GetMenuId, name, RibbonXControls.True, RibbonXControls.True));
            foreach (string phone in new[] { info.PhoneBusiness, info.PhoneMobile, info.PhoneHome, info.PhoneOther })
            {
                xml.Append(RibbonXControls.CreateRibbonXmlButton(RibbonXControls.GetButtonId, System.Security.SecurityElement.Escape(phone), RibbonXControls.True, RibbonXControls.True, RibbonXControls.CallRibbonMenuItemClick, System.Security.SecurityElement.Escape(phone), RibbonXControls.ContactButtonGetCallMenuItemImage));
            }
            xml.Append(RibbonXControls.CreateRibbonXmlButton(RibbonXControls.GetButtonId, System.Security.SecurityElement.Escape(info.Email1), RibbonXControls.True, RibbonXControls.True, RibbonXControls.EmailRibbonMenuItemClick, System.Security.SecurityElement.Escape(info.Email1), RibbonXControls.ContactButtonGetEmailMenuItemImage));
            return xml.Append(RibbonXControls.GetRibbonXmlMenuEnd).ToString();
        }

        public void AddRecipient(object menuItem)
        {
            recipients.Add((string)menuItem);
        }

        public void AddSender(object menuItem)
        {
            senders.Add((string)menuItem);
        }

        /// <summary>
        /// The menu's XML, as the mail client asks for it (dynamicMenu getContent).
        /// </summary>
        public string GetContent()
        {
            StringBuilder xml = new StringBuilder(RibbonXControls.GetRibbonXmlMenuInitialize);
            senders.ForEach(s => xml.Append(s));
            if (senders.Count > 0 && recipients.Count > 0)
            {
                xml.Append(RibbonXControls.CreateRibbonXmlSeparatorControl(RibbonXControls.SeparatorId));
            }
            recipients.ForEach(r => xml.Append(r));
            return xml.Append(RibbonXControls.GetRibbonXmlMenuEnd).ToString();
        }
    }
}
