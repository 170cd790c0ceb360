// Stands in for the item classes of the Exchange Web Services client (Microsoft.Exchange.WebServices.Data):
// appointments and contacts whose properties live in a bag that the service's own store copies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public abstract class Item
    {
        internal Dictionary<string, object> Props = new Dictionary<string, object>();
        internal WellKnownFolderName Folder;
        internal ExchangeService Service;

        protected Item(ExchangeService service) { Service = service; }

        public ItemId Id { get; private set; }
        public string Subject { get => (string)Get("Subject"); set => Props["Subject"] = value; }
        public DateTime LastModifiedTime => (DateTime)(Get("LastModifiedTime") ?? DateTime.MinValue);
        public MessageBody Body { get => (MessageBody)Get("Body") ?? new MessageBody(null); set => Props["Body"] = value; }

        internal object Get(string name) => Props.TryGetValue(name, out object v) ? v : null;

        /// <summary>Reads the stored state of this item again.</summary>
        public void Load() => Props = Mailbox.Of(Service).Find(Id, Service).Props;

        /// <summary>
        /// The delete mode is ignored, and the item always moves to Deleted Items. In EWS,
        /// HardDelete removes it for good and SoftDelete moves it to the recoverable items
        /// (dumpster) instead.
        /// </summary>
        public void Delete(DeleteMode deleteMode) => Mailbox.Of(Service).MoveTo(Id, WellKnownFolderName.DeletedItems);

        internal Item CopyFor(ExchangeService service)
        {
            var copy = (Item)MemberwiseClone();
            copy.Service = service;
            copy.Props = Props.ToDictionary(p => p.Key, p => p.Value is PhysicalAddressEntry a ? a.Copy() : p.Value);
            return copy;
        }

        internal static T Bind<T>(ExchangeService service, ItemId id) where T : Item
            => Mailbox.Of(service).Find(id, service) as T
               ?? throw new InvalidOperationException("The item is not of type " + typeof(T).Name + ".");

        /// <summary>Stores a new item in the folder; an item that has an Id is saved with Update.</summary>
        protected void SaveNew(WellKnownFolderName folder)
        {
            if (Id != null)
                throw new InvalidOperationException("This item already has an Id. Use Update to change it.");
            var box = Mailbox.Of(Service);
            Id = new ItemId(Guid.NewGuid().ToString("N"));
            Folder = folder;
            Props["LastModifiedTime"] = DateTime.Now;
            box.Put(this);
        }

        protected void UpdateStored()
        {
            var box = Mailbox.Of(Service);
            Folder = box.Find(Id, Service).Folder;
            Props["LastModifiedTime"] = DateTime.Now;
            box.Put(this);
        }
    }

    public sealed class ItemId
    {
        public ItemId(string uniqueId) { UniqueId = uniqueId; }
        public string UniqueId { get; }
        public override string ToString() => UniqueId;
    }

    public sealed class MessageBody
    {
        public MessageBody(string text) { Text = text; }
        public string Text { get; }
        public static implicit operator MessageBody(string textBody) => new MessageBody(textBody);
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service) { }

        public static Appointment Bind(ExchangeService service, ItemId id) => Bind<Appointment>(service, id);

        public string Location { get => (string)Get("Location"); set => Props["Location"] = value; }
        public DateTime Start { get => (DateTime)(Get("Start") ?? DateTime.MinValue); set => Props["Start"] = value; }
        public DateTime End { get => (DateTime)(Get("End") ?? DateTime.MinValue); set => Props["End"] = value; }
        /// <summary>No attendees are kept, so no appointment is a meeting.</summary>
        public bool IsMeeting => false;

        /// <summary>
        /// The invitations mode is ignored and nothing is sent, whereas EWS uses it to decide
        /// whether meeting invitations go out. The new item is stored in the Calendar folder.
        /// </summary>
        public void Save(SendInvitationsMode sendInvitationsMode) => SaveNew(WellKnownFolderName.Calendar);

        /// <summary>
        /// Both modes are ignored: the stored item is overwritten with this one's properties, with
        /// no conflict check and no updates sent to attendees as EWS would.
        /// </summary>
        public void Update(ConflictResolutionMode conflictResolutionMode, SendInvitationsOrCancellationsMode sendInvitationsOrCancellationsMode)
            => UpdateStored();
    }

    public enum FileAsMapping { GivenNameSpaceSurname }
    public enum PhoneNumberKey { BusinessPhone, BusinessPhone2, BusinessFax, HomePhone, HomePhone2, HomeFax, MobilePhone, OtherTelephone, PrimaryPhone }
    /// <summary>
    /// These enums hold only some of the library's keys. EWS also has EmailAddress3, and Business
    /// and Other physical addresses.
    /// </summary>
    public enum EmailAddressKey { EmailAddress1, EmailAddress2 }
    public enum PhysicalAddressKey { Home }

    public sealed class EmailAddress
    {
        public EmailAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }
        public string Name { get; }
        public string Address { get; }
    }

    public sealed class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string CountryOrRegion { get; set; }
        internal PhysicalAddressEntry Copy() => (PhysicalAddressEntry)MemberwiseClone();
    }

    /// <summary>Entries of a contact by key; reading a key that was never set throws.</summary>
    public sealed class DictionaryProperty<TKey, TEntry>
    {
        readonly Item owner;
        readonly string prefix;
        internal DictionaryProperty(Item owner, string prefix)
        {
            this.owner = owner;
            this.prefix = prefix;
        }
        public TEntry this[TKey key]
        {
            get
            {
                if (!owner.Props.TryGetValue(prefix + key, out object entry))
                    throw new KeyNotFoundException("The contact has no entry " + key + ".");
                return (TEntry)entry;
            }
            set => owner.Props[prefix + key] = value;
        }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service) { }

        public static Contact Bind(ExchangeService service, ItemId id) => Bind<Contact>(service, id);

        public string GivenName { get => (string)Get("GivenName"); set => Props["GivenName"] = value; }
        public string Surname { get => (string)Get("Surname"); set => Props["Surname"] = value; }
        public string CompanyName { get => (string)Get("CompanyName"); set => Props["CompanyName"] = value; }
        public string DisplayName { get => (string)Get("DisplayName"); set => Props["DisplayName"] = value; }
        public string JobTitle { get => (string)Get("JobTitle"); set => Props["JobTitle"] = value; }
        public FileAsMapping FileAsMapping { get => (FileAsMapping)(Get("FileAsMapping") ?? default(FileAsMapping)); set => Props["FileAsMapping"] = value; }
        public DictionaryProperty<PhoneNumberKey, string> PhoneNumbers => new DictionaryProperty<PhoneNumberKey, string>(this, "Phone:");
        public DictionaryProperty<EmailAddressKey, EmailAddress> EmailAddresses => new DictionaryProperty<EmailAddressKey, EmailAddress>(this, "Email:");
        public DictionaryProperty<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses => new DictionaryProperty<PhysicalAddressKey, PhysicalAddressEntry>(this, "Address:");

        public void Save() => SaveNew(WellKnownFolderName.Contacts);

        public void Update(ConflictResolutionMode conflictResolutionMode) => UpdateStored();
    }
}
