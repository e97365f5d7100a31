/*
 * Keeps an in-memory cache of contact entries and answers phone-number and email lookups against
 * it. Derived classes fill the cache with SetOutlookContactItems or AddOutlookContactItem and keep
 * it current through the update, remove and clear helpers, while callers use the public lookup
 * methods. Every read and write locks on the list object itself, so scans never see a list that is
 * changing under them. Lookup failures are logged and reported as null or an empty list, never as
 * an exception. Derived classes supply startup and shutdown, entry-id retrieval and
 * inspector/explorer tracking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lorvolin.CA.OutlookIntegrationCommon.AddIn
{
    using Lorvolin.CA.OutlookIntegrationCommon.Contact;
    using Lorvolin.CA.OutlookIntegrationCommon.Interface;
    using Lorvolin.LoggerIF;

    public abstract class AbstractOutlookContactManager : IOutlookContactManager
    {
        /// <summary>
        /// The cache, and also the lock object for every access, so it must never be reassigned.
        /// Set and add sort it by CreationTime, but an update overwrites CreationTime in place
        /// without re-sorting, so the order is only as fresh as the last set or add.
        /// </summary>
        private List<IContactContextMenu> outlookContactItems = new List<IContactContextMenu>();

        public abstract void Initialize();

        public abstract void Deinitialize();
        
        /// <summary>
        /// Tests the twelve phone fields of each contact in list order with
        /// PhoneResolver.CompareNumber and returns the first contact with any match. After a set or
        /// add, that is the match with the earliest CreationTime. Returns null for a null or empty
        /// number, when nothing matches, or after a logged exception.
        /// </summary>
        public IContactContextMenu GetFirstOutlookContactInfoByNumber(string number)
        {
            DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());

            try
            {
                if (!string.IsNullOrEmpty(number))
                {
                    // The lock is held for the whole scan, because List enumeration throws
                    // InvalidOperationException if another thread adds or removes an entry
                    // mid-scan.
                    lock (this.outlookContactItems)
                    {
                        var info = this.outlookContactItems.FirstOrDefault(
                                contactItem =>
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneAssistant) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneBusiness) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneBusiness2) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneCallback) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneCar) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneCompanyMain) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneHome) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneHome2) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneISDNNumber) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneMobile) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneOther) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhonePrimary));

                        // With no match, control falls out of the lock to the shared exit log and
                        // the null return below.
                        if (info != null)
                        {
                            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
                            return info;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception thrown by CompareNumber or by a property getter is only logged, so
                // the caller sees the same null as for no match.
                ErrorLog.Instance.Error(MethodInfo.GetCurrentMethod(), exception.Message, exception);
            }

            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            return null;
        }

        public List<IContactContextMenu> GetAllOutlookContactInfoByEmail(string email)
        {
            DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());

            try
            {
                if (!string.IsNullOrEmpty(email))
                {
                    List<IContactContextMenu> info = null;
                    // Matching is case-insensitive under the current culture, so results can vary
                    // with the thread's culture settings.
                    StringComparison stringComparisonType = StringComparison.CurrentCultureIgnoreCase;

                    lock (this.outlookContactItems)
                    {
                        // string.Equals with a null argument returns false, so contacts with empty
                        // email slots never match.
                        info = this.outlookContactItems.Where(
                                contactItem =>
                                    email.Equals(contactItem.Email1, stringComparisonType) ||
                                    email.Equals(contactItem.Email2, stringComparisonType) ||
                                    email.Equals(contactItem.Email3, stringComparisonType)).ToList();

                        // ToList never returns null, so this branch is always taken once reached,
                        // and a search with no hits returns an empty list.
                        if (info != null)
                        {
                            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
                            return info;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLog.Instance.Error(MethodInfo.GetCurrentMethod(), exception.Message, exception);
            }

            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            // Null or empty input and logged exceptions both end here with a new empty list, so
            // callers never receive null.
            return new List<IContactContextMenu>();
        }

        /// <summary>
        /// Same twelve-field phone comparison as the first-match lookup, but collects every
        /// matching contact into a new list in cache order. Empty input, no hits or a logged
        /// exception all give an empty list.
        /// </summary>
        public List<IContactContextMenu> GetAllOutlookContactInfoByNumber(string number)
        {
            DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());

            try
            {
                if (!string.IsNullOrEmpty(number))
                {
                    List<IContactContextMenu> info = null;

                    lock (this.outlookContactItems)
                    {
                        info = this.outlookContactItems.Where(
                                contactItem =>
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneAssistant) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneBusiness) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneBusiness2) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneCallback) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneCar) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneCompanyMain) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneHome) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneHome2) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneISDNNumber) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneMobile) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhoneOther) ||
                                PhoneResolver.Instance.CompareNumber(number, contactItem.PhonePrimary)).ToList();

                        if (info != null)
                        {
                            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
                            return info;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorLog.Instance.Error(MethodInfo.GetCurrentMethod(), exception.Message, exception);
            }

            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            return new List<IContactContextMenu>();
        }
        public abstract object GetOutlookContactItemByEntryId(string entryId);
        
        #region To implelment in derived class.

        public abstract void AddInspector(object wrappedInspector);

        public abstract void RemoveInspector(Guid wrappedInspectorGuid);

        public abstract void AddExplorer(object wrappedExplorer);

        public abstract void RemoveExplorer(Guid wrappedExplorerGuid);

        #endregion

        /// <summary>
        /// Presizes the cache, capped at 5000. For example, 12000 gives a capacity of 5000 and 300
        /// gives 300. List.Capacity throws ArgumentOutOfRangeException for a negative value or one
        /// below the current Count. Only the entry is logged here.
        /// </summary>
        protected void SetOutlookContactItemsCapacity(int count)
        {
            lock (this.outlookContactItems)
            {
                DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());
                this.outlookContactItems.Capacity = (count >= 5000) ? 5000 : count;
            }
        }

        /// <summary>
        /// Copies the caller's list into the cache, after sorting that list in place by
        /// CreationTime. The sort runs before the lock is taken, and later cache changes are not
        /// made to the caller's object. The 5000 limit is not applied here.
        /// </summary>
        protected void SetOutlookContactItems(List<IContactContextMenu> infoList)
        {
            infoList.Sort((c1, c2) => c1.CreationTime.CompareTo(c2.CreationTime));

            lock (this.outlookContactItems)
            {
                DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());
                this.outlookContactItems.Clear();
                this.outlookContactItems.AddRange(infoList);
                // TrimExcess shrinks capacity to the new count, which discards any capacity set
                // earlier by SetOutlookContactItemsCapacity.
                this.outlookContactItems.TrimExcess();
                DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Reads Count under the lock. Other threads can change the cache once the lock is
        /// released, so the number may already be out of date when it is used.
        /// </summary>
        protected int TotalOutlookContactItems()
        {
            int total = 0;

            lock (this.outlookContactItems)
            {
                DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());
                DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());

                total = this.outlookContactItems.Count;
            }

            return total;
        }

        /// <summary>
        /// Removes only the first entry whose EntryId equals the given id, using ordinal string
        /// equality. Returns false when none matches.
        /// </summary>
        protected bool RemoveFirstOutlookContactItemByEntryId(string entryId)
        {
            lock (this.outlookContactItems)
            {
                DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());

                // FindIndex returns -1 when no entry matches, which the index check below relies
                // on.
                int index = this.outlookContactItems.FindIndex(temp => temp.EntryId == entryId);

                // Contact found.
                if (index >= 0)
                {
                    DebugLog.Instance.Info(MethodInfo.GetCurrentMethod(), "Contact (" + this.outlookContactItems[index].Name + ") is removed from memory");
                    this.outlookContactItems.RemoveAt(index);
                    DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
                    return true;
                }
            }

            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            return false;
        }

        /// <summary>
        /// Overwrites the first entry with a matching EntryId in place, so its list position is
        /// kept. The returned value comes from UpdateOutlookContactItem. Returns false when the id
        /// is not found.
        /// </summary>
        protected bool UpdateFirstOutlookContactItemByEntryId(string entryId, IContactContextMenu contactInfo)
        {
            lock (this.outlookContactItems)
            {
                DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());

                int index = this.outlookContactItems.FindIndex(temp => temp.EntryId == entryId);

                // Contact found.
                if (index >= 0)
                {
                    DebugLog.Instance.Info(MethodInfo.GetCurrentMethod(), "Contact with name: " + contactInfo.Name + " updated");
                    DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
                    // The copy still runs inside the lock, even though the return statement sits
                    // after the exit log call.
                    return this.UpdateOutlookContactItem(this.outlookContactItems[index], contactInfo);
                }
            }

            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            return false;
        }

        /// <summary>
        /// Adds one contact and re-sorts the whole cache by CreationTime. With 4999 entries the add
        /// succeeds; with 5000 it is refused and returns false. The count check and the add take
        /// the lock separately.
        /// </summary>
        protected bool AddOutlookContactItem(IContactContextMenu contactInfo)
        {
            DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());

            if (this.TotalOutlookContactItems() >= 5000)
            {
                DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
                return false;
            }

            lock (this.outlookContactItems)
            {
                this.outlookContactItems.Add(contactInfo);
                // List.Sort is not stable, so contacts with equal CreationTime may change relative
                // order after each add.
                this.outlookContactItems.Sort((c1, c2) => c1.CreationTime.CompareTo(c2.CreationTime));
            }

            DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            return true;
        }

        /// <summary>
        /// Empties the cache but leaves its capacity as it is.
        /// </summary>
        protected void ClearOutlookContactItems()
        {
            lock (this.outlookContactItems)
            {
                DebugLog.Instance.Enter(MethodInfo.GetCurrentMethod());
                this.outlookContactItems.Clear();
                DebugLog.Instance.Exit(MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Copies every field, including EntryId and CreationTime, from the new contact onto the
        /// existing object through its setters. Returns false and changes nothing if either
        /// argument is null.
        /// </summary>
        private bool UpdateOutlookContactItem(IContactContextMenu existingContactInfo, IContactContextMenu newContactInfo)
        {
            bool result = false;
            
            if ((existingContactInfo != null) && (newContactInfo != null))
            {
                existingContactInfo.EntryId = newContactInfo.EntryId;
                existingContactInfo.Name = newContactInfo.Name;
                existingContactInfo.Email1 = newContactInfo.Email1;
                existingContactInfo.Email2 = newContactInfo.Email2;
                existingContactInfo.Email3 = newContactInfo.Email3;
                existingContactInfo.PhoneAssistant = newContactInfo.PhoneAssistant;
                existingContactInfo.PhoneBusiness = newContactInfo.PhoneBusiness;
                existingContactInfo.PhoneBusiness2 = newContactInfo.PhoneBusiness2;
                existingContactInfo.PhoneCallback = newContactInfo.PhoneCallback;
                existingContactInfo.PhoneCar = newContactInfo.PhoneCar;
                existingContactInfo.PhoneCompanyMain = newContactInfo.PhoneCompanyMain;
                existingContactInfo.PhoneHome = newContactInfo.PhoneHome;
                existingContactInfo.PhoneHome2 = newContactInfo.PhoneHome2;
                existingContactInfo.PhoneISDNNumber = newContactInfo.PhoneISDNNumber;
                existingContactInfo.PhoneMobile = newContactInfo.PhoneMobile;
                existingContactInfo.PhoneOther = newContactInfo.PhoneOther;
                existingContactInfo.PhonePrimary = newContactInfo.PhonePrimary;
                existingContactInfo.CreationTime = newContactInfo.CreationTime;
                result = true;
            }

            return result;
        }
    }
}
