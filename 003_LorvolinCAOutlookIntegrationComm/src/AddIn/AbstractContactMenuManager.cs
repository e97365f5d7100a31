namespace Lorvolin.CA.OutlookIntegrationCommon.AddIn
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Lorvolin.CA.OutlookIntegrationCommon.Interface;
    using Lorvolin.CA.OutlookIntegrationCommon.Contact;    

    /// <summary>
    /// Implementation for Abstract Contact menu manager
    /// </summary>
    public abstract class AbstractContactMenuManager : IManager
    {
        /// <summary>
        /// Addin object
        /// </summary>
        protected IAddIn thisAddIn;

        /// <summary>
        /// Interface for contact menu
        /// </summary>
        protected IContactMenu contactMenu;

        /// <summary>
        /// List of contact info objects based on email address for creating right click menu
        /// </summary>
        protected List<IContactContextMenu> contactListItems;
        
        /// <summary>
        /// List of contact info objects for distribution groups
        /// </summary>
        protected List<IContactContextMenu> distListItems;

        /// <summary>
        /// Type of Contact Menu object
        /// </summary>
        private Type contactMenuType;
        
        /// <summary>
        /// Initialise a new instance of AbstractContactMenuManager
        /// </summary>
        /// <param name="thisAddIn">IAddIn object</param>
        /// <param name="contactMenuType">type of Contact Menu object</param>
        public AbstractContactMenuManager(IAddIn thisAddIn, Type contactMenuType)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            this.thisAddIn = thisAddIn;
            this.contactMenuType = contactMenuType;
            // The menu is built in the constructor from the given type, so a type without a public
            // parameterless constructor makes construction itself fail.
            this.contactMenu = this.InstantiateContactMenu();
            this.contactListItems = new List<IContactContextMenu>();
            this.distListItems = new List<IContactContextMenu>();

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Called for initialize context menu manager
        /// </summary>
        public void Initialize()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            if ((this.contactMenu != null) && (this.thisAddIn != null))
            {
                this.contactMenu.SetController(this.thisAddIn.Controller);
            }
            else
            {
                Lorvolin.LoggerIF.ErrorLog.Instance.Warning(MethodBase.GetCurrentMethod(), "Contact menu is null");
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }
       
        /// <summary>
        /// Called for Deinitialize the context menu manager
        /// </summary>
        public void Deinitialize()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            if (this.thisAddIn != null)
            {
                this.thisAddIn = null;
            }
            
            // ClearContextMenu calls contactMenu.ClearAll without a null check, so this line fails
            // if contactMenu is null.
            this.ClearContextMenu();
            
            if (this.contactMenu != null)
            {
                this.contactMenu.ResetController();
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// This method will be called when the user right clicks on any contact or group 
        /// It will fetch all matching outlook contacts and update the global contact list
        /// </summary>
        /// <param name="outlookObject">outlook object</param>     
        public abstract IContactMenu PopulateContactMenu(object outlookObject);

        /// <summary>
        /// This function popolates the contact menu from web services contact search 
        /// </summary>
        /// <param name="outlookObject">Outlook contact object</param>
        public abstract void PopulateContactMenuForContacts(object outlookObject);

        /// <summary>
        /// returns the contact menu object
        /// </summary>
        /// <returns>Return the context menu object</returns>
        public IContactMenu GetContactMenu()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            // Appends every stored item on each call without clearing the menu first, so calling
            // this twice without ClearListItems adds duplicate entries; the 100-item cap of
            // InsertRecipientList does not apply here.
            foreach (var info in this.contactListItems)
            {
                this.InsertRecipient(info);
            }

            foreach (var info in this.distListItems)
            {
                this.InsertRecipient(info);
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
            return this.contactMenu;
        }

        /// <summary>
        /// This function clears the contac lists
        /// </summary>
        public void ClearListItems()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            this.contactListItems.Clear();
            this.distListItems.Clear();
            this.ClearContextMenu();

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        #region protected Method       
       /// <summary>
        /// Create contact menu instance
        /// </summary>
        /// <returns>IContact menu instance</returns>
        protected IContactMenu InstantiateContactMenu()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            // Only a public parameterless constructor is found; when none exists the error is
            // logged and execution continues.
            ConstructorInfo ctorInfo = this.contactMenuType.GetConstructor(Type.EmptyTypes); // empty args
            if (ctorInfo == null)
            {
                // No empty constructor defined
                Lorvolin.LoggerIF.ErrorLog.Instance.Error(
                    MethodBase.GetCurrentMethod(), "Cannot instantiate type which has no empty constructor for " + this.contactMenuType.Name);
            }

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
            // With a null constructor this Invoke throws NullReferenceException, so the logged
            // error is followed by an exception to the caller.
            return (IContactMenu)ctorInfo.Invoke(new object[] { });
        }

        /// <summary>
        /// This method returns a list of contact info objects which matches the supplied email address by searching the 
        /// outlook contact list and return a list of Contacts
        /// </summary>
        /// <param name="email">email address which need to match with the outlook contact entries</param>
        /// <param name="smtpEmail">smtp email address</param>
        /// <returns>contact list which contains the contact menu</returns>
        protected List<IContactContextMenu> GetOutlookContacts(string email, string smtpEmail)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());
            Lorvolin.LoggerIF.DebugLog.Instance.Info(MethodBase.GetCurrentMethod(), email, smtpEmail);

            List<IContactContextMenu> resultList = new List<IContactContextMenu>();

            List<IContactContextMenu> targetList = new List<IContactContextMenu>();

            // search by SMTP email first
            if ((targetList.Count == 0) && !string.IsNullOrEmpty(smtpEmail))
            {
                targetList = this.thisAddIn.OutlookContactManager.GetAllOutlookContactInfoByEmail(smtpEmail);
            }

            // if no match found, then search by exchange email
            if ((targetList.Count == 0) && !string.IsNullOrEmpty(email) && !string.Equals(email, smtpEmail))
            {
                targetList = this.thisAddIn.OutlookContactManager.GetAllOutlookContactInfoByEmail(email);
            }

            // Copies into a new list so callers can change the result without touching the list
            // returned by the contact manager.
            resultList.AddRange(targetList.ToArray());

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
            return resultList;
        }

        /// <summary>
        /// Creates contact info for an unknown contact
        /// </summary>
        /// <param name="name">name of the caller</param>
        /// <param name="email">email address</param>
        /// <returns>contact info object</returns>
        protected static List<IContactContextMenu> GetUnknownUserContact(string name, string email)
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());

            Lorvolin.LoggerIF.DebugLog.Instance.Info(MethodBase.GetCurrentMethod(), name, email);

            List<IContactContextMenu> resultList = new List<IContactContextMenu>();
            IContactContextMenu info = new OutlookContactInfo();
            if (!name.Contains("@"))
            {
                info.Name = name;
            }
            else
            {
                // Split always returns at least one element, so for an email with no '@' the whole
                // address becomes the name. A null or empty email falls back to the display name.
                string[] emailArr = (string.IsNullOrEmpty(email) ? name : email).Split('@');
                if (emailArr != null && emailArr.Length > 0)
                {
                    info.Name = emailArr[0];
                }
            }

            resultList.Add(info);
            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
            return resultList;
        }

        /// <summary>
        /// This method returns a list of contact info objects which matches the supplied phone number by searching the 
        /// outlook contact list and return a list of Contacts
        /// </summary>
        /// <param name="phoneNumber">the phone number that should be used to match with the outlook contact list</param>
        /// <returns>contact list which contains the contact menu</returns>
        protected List<IContactContextMenu> GetOutlookContacts(string phoneNumber)
        {            
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());
            Lorvolin.LoggerIF.DebugLog.Instance.Info(MethodBase.GetCurrentMethod(), phoneNumber);
            List<IContactContextMenu> resultList = new List<IContactContextMenu>();

            List<IContactContextMenu> targetList = new List<IContactContextMenu>();
            // A null or empty number skips the search and yields an empty list, not a null one.
            if (!string.IsNullOrEmpty(phoneNumber))
            {
                targetList = this.thisAddIn.OutlookContactManager.GetAllOutlookContactInfoByNumber(phoneNumber);
            }

            resultList.AddRange(targetList.ToArray());

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
            return resultList;
        }

        /// <summary>
        /// clears context menu
        /// </summary>
        protected void ClearContextMenu()
        {
            Lorvolin.LoggerIF.DebugLog.Instance.Enter(MethodBase.GetCurrentMethod());
            this.contactMenu.ClearAll();

            Lorvolin.LoggerIF.DebugLog.Instance.Exit(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// This function inserts a recipient into the contact menu
        /// </summary>
        /// <param name="info">Contact menu interface interface</param>
        protected void InsertRecipient(IContactContextMenu info)
        {
            this.contactMenu.AddRecipient(this.contactMenu.CreateMenuItem(info, this.thisAddIn.Controller, false));
        }

        /// <summary>
        /// This function insert sender
        /// </summary>
        /// <param name="info">Contact menu interface instance</param>
        protected void InsertSender(IContactContextMenu info)
        {
            this.contactMenu.AddSender(this.contactMenu.CreateMenuItem(info, this.thisAddIn.Controller, true));
        }

        /// <summary>
        /// This function inserts the recipient list
        /// </summary>
        /// <param name="resultList">List of Contact menu Interface interface</param>
        protected void InsertRecipientList(List<IContactContextMenu> resultList)
        {
            foreach (var outlookContactInfo in resultList)
            {
                // The limit is checked before each insert, so inserting stops once the menu holds
                // more than 100 items. A menu holding exactly 100 still gets one more, so the
                // total can reach 101.
                if (this.contactMenu.ContextMenuItems > 100)
                {
                    break;
                }

                this.InsertRecipient(outlookContactInfo);
            }
        }

        /// <summary>
        /// This function inserts the sender list
        /// </summary>
        /// <param name="resultList">List of Contact menu Interface interface</param>
        protected void InsertSenderList(List<IContactContextMenu> resultList)
        {
            foreach (var outlookContactInfo in resultList)
            {
                // Same limit as for recipients: insertion stops once the menu holds more than 100
                // items.
                if (this.contactMenu.ContextMenuItems > 100)
                {
                    break;
                }

                this.InsertSender(outlookContactInfo);
            }
        }

        /// <summary>
        /// This function search the Contact list 
        /// </summary>
        /// <param name="name">contact name</param>
        /// <param name="email">email address</param>
        /// <param name="smtpEmail">smtp email address</param>
        /// <returns>List of Contact menu Interface interface</returns>
        protected List<IContactContextMenu> SearchContactList(string name, string email, string smtpEmail)
        {
            List<IContactContextMenu> resultList = this.GetOutlookContacts(email, smtpEmail);

            // if no matching contact found, show as unknown contact               
            if (resultList.Count <= 0)
            {
                resultList = AbstractContactMenuManager.GetUnknownUserContact(name, smtpEmail);
            }

            return resultList;
        }
        #endregion
   }
}
