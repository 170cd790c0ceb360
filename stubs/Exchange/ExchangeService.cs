// Stands in for the Exchange Web Services client (Microsoft.Exchange.WebServices.Data), whose server
// can't be had here. ExchangeService keeps the appointments and contacts of each mailbox (Url and
// user) in a store of its own that lasts for the life of the process; nothing goes over the network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion { Exchange2010_SP2 }
    public enum WellKnownFolderName { Calendar, Contacts, DeletedItems }
    public enum SendInvitationsMode { SendToNone }
    public enum SendInvitationsOrCancellationsMode { SendToNone, SendToAllAndSaveCopy }
    public enum ConflictResolutionMode { AlwaysOverwrite }
    public enum DeleteMode { MoveToDeletedItems }

    public abstract class ExchangeCredentials { }

    public sealed class WebCredentials : ExchangeCredentials
    {
        public WebCredentials(string username, string password, string domain)
        {
            Username = username;
            Password = password;
            Domain = domain;
        }
        internal string Username { get; }
        internal string Password { get; }
        internal string Domain { get; }
    }

    public sealed class ExchangeService
    {
        /// <summary>
        /// The requested version is ignored. The library's service keeps it as
        /// RequestedServerVersion and sends it with every request.
        /// </summary>
        public ExchangeService(ExchangeVersion requestedServerVersion) { }

        public ExchangeCredentials Credentials { get; set; }
        public Uri Url { get; set; }

        /// <summary>The appointments of the folder that overlap the view's time span, by start.</summary>
        public FindItemsResults<Appointment> FindAppointments(WellKnownFolderName parentFolderName, CalendarView calendarView)
        {
            var found = Mailbox.Of(this).ItemsIn(parentFolderName, this).OfType<Appointment>()
                .Where(a => a.Start <= calendarView.EndDate && a.End >= calendarView.StartDate)
                .OrderBy(a => a.Start).ToList();
            return new FindItemsResults<Appointment>(found, false, null);
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, ItemView view)
            => FindItems(parentFolderName, null, view);

        /// <summary>One page (view.Offset, view.PageSize) of the folder's items that match the filter.</summary>
        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, SearchFilter searchFilter, ItemView view)
        {
            var all = Mailbox.Of(this).ItemsIn(parentFolderName, this)
                .Where(i => searchFilter == null || searchFilter.Matches(i)).ToList();
            var page = all.Skip(view.Offset).Take(view.PageSize).ToList();
            int next = view.Offset + page.Count;
            bool more = next < all.Count;
            return new FindItemsResults<Item>(page, more, more ? next : (int?)null);
        }
    }

    public sealed class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        internal FindItemsResults(IList<TItem> items, bool moreAvailable, int? nextPageOffset)
        {
            Items = new Collection<TItem>(items);
            MoreAvailable = moreAvailable;
            NextPageOffset = nextPageOffset;
        }
        public Collection<TItem> Items { get; }
        public bool MoreAvailable { get; }
        public int? NextPageOffset { get; }
        public IEnumerator<TItem> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }
        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
    }

    public sealed class ItemView
    {
        public ItemView(int pageSize)
        {
            if (pageSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(pageSize), "The page size must be greater than 0.");
            PageSize = pageSize;
        }
        public int PageSize { get; }
        public int Offset { get; set; }
        /// <summary>Found items come back with all their properties whatever this names.</summary>
        public PropertySet PropertySet { get; set; }
    }

    public sealed class PropertyDefinition
    {
        internal PropertyDefinition(string name) { Name = name; }
        internal string Name { get; }
    }

    public sealed class PropertySet
    {
        public PropertySet(params PropertyDefinition[] additionalProperties) { }
    }

    public static class ItemSchema { public static readonly PropertyDefinition LastModifiedTime = new PropertyDefinition("LastModifiedTime"); }
    public static class AppointmentSchema { public static readonly PropertyDefinition Start = new PropertyDefinition("Start"); }
    public static class ContactSchema { public static readonly PropertyDefinition JobTitle = new PropertyDefinition("JobTitle"); }
    public static class FolderSchema { public static readonly PropertyDefinition TotalCount = new PropertyDefinition("TotalCount"); }

    public abstract class SearchFilter
    {
        internal abstract bool Matches(Item item);

        /// <summary>Matches an item whose value of the property is at least the given value.</summary>
        public sealed class IsGreaterThanOrEqualTo : SearchFilter
        {
            readonly PropertyDefinition property;
            readonly object value;
            public IsGreaterThanOrEqualTo(PropertyDefinition propertyDefinition, object value)
            {
                property = propertyDefinition;
                this.value = value;
            }
            internal override bool Matches(Item item)
                => item.Get(property.Name) is IComparable c && c.CompareTo(value) >= 0;
        }

        /// <summary>Matches an item that all its filters match.</summary>
        public sealed class SearchFilterCollection : SearchFilter
        {
            readonly List<SearchFilter> filters = new List<SearchFilter>();
            public void Add(SearchFilter searchFilter) => filters.Add(searchFilter);
            internal override bool Matches(Item item) => filters.All(f => f.Matches(item));
        }
    }

    public sealed class ContactsFolder
    {
        ContactsFolder(int totalCount) { TotalCount = totalCount; }
        public int TotalCount { get; }

        public static ContactsFolder Bind(ExchangeService service, WellKnownFolderName name)
            => new ContactsFolder(Mailbox.Of(service).ItemsIn(name, service).Count);

        public static ContactsFolder Bind(ExchangeService service, WellKnownFolderName name, PropertySet propertySet)
            => Bind(service, name);
    }

    /// <summary>The items of one mailbox, kept as copies so that a change counts only once saved.</summary>
    sealed class Mailbox
    {
        static readonly Dictionary<string, Mailbox> mailboxes = new Dictionary<string, Mailbox>();
        readonly List<Item> items = new List<Item>();

        internal static Mailbox Of(ExchangeService service)
        {
            if (service == null || service.Url == null)
                throw new InvalidOperationException("The Url property on the ExchangeService object must be set.");
            var user = service.Credentials as WebCredentials;
            string key = (service.Url.AbsoluteUri + "|" + user?.Domain + "\\" + user?.Username).ToLowerInvariant();
            lock (mailboxes)
            {
                if (!mailboxes.TryGetValue(key, out Mailbox box))
                    mailboxes[key] = box = new Mailbox();
                return box;
            }
        }

        internal List<Item> ItemsIn(WellKnownFolderName folder, ExchangeService service)
        {
            lock (items)
                return items.Where(i => i.Folder == folder).Select(i => i.CopyFor(service)).ToList();
        }

        internal Item Find(ItemId id, ExchangeService service)
        {
            lock (items)
                return Stored(id).CopyFor(service);
        }

        /// <summary>Adds the item or overwrites the stored one of the same Id.</summary>
        internal void Put(Item item)
        {
            lock (items)
            {
                int at = items.FindIndex(i => i.Id.UniqueId == item.Id.UniqueId);
                if (at < 0)
                    items.Add(item.CopyFor(null));
                else
                    items[at] = item.CopyFor(null);
            }
        }

        internal void MoveTo(ItemId id, WellKnownFolderName folder)
        {
            lock (items)
                Stored(id).Folder = folder;
        }

        Item Stored(ItemId id)
        {
            Item found = id == null ? null : items.FirstOrDefault(i => i.Id.UniqueId == id.UniqueId);
            if (found == null)
                throw new InvalidOperationException("The specified object was not found in the store.");
            return found;
        }
    }
}
