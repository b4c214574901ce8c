// Stand-in for the EWS Managed API's items: saving one writes a file into its folder's directory (an email's MIME content as .eml, other items their set properties as "Name: value" lines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum Importance { Low, Normal, High }
    /// <summary>
    /// FileAsMapping has only this one member here, whereas EWS defines many more ways to file a
    /// contact.
    /// </summary>
    public enum FileAsMapping { SurnameCommaGivenName }
    public enum PhysicalAddressKey { Business, Home, Other }
    public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }
    public enum PhoneNumberKey { AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax, HomePhone, HomePhone2, Isdn, MobilePhone, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone }

    public class MimeContent
    {
        /// <summary>
        /// The character set is ignored and not kept, unlike EWS, whose MimeContent stores it as
        /// CharacterSet.
        /// </summary>
        public MimeContent(string characterSet, byte[] content)
        {
            Content = content;
        }

        public byte[] Content { get; }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Name) ? Address : Name + " <" + Address + ">";
        }
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string CountryOrRegion { get; set; }

        public override string ToString()
        {
            return string.Join(", ", new[] { Street, City, State, PostalCode, CountryOrRegion }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }

    public abstract class Item
    {
        readonly ExchangeService service;
        // The properties set, in the order they were first set.
        readonly List<KeyValuePair<string, object>> set = new List<KeyValuePair<string, object>>();

        protected Item(ExchangeService service, string itemClass)
        {
            this.service = service;
            ItemClass = itemClass;
        }

        public string ItemClass { get => Get<string>(); set => Set(value); }
        public string Subject { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Body is a plain string here; in EWS it is a MessageBody, which a string converts to
        /// implicitly.
        /// </summary>
        public string Body { get => Get<string>(); set => Set(value); }
        public Importance Importance { get => Get<Importance>(); set => Set(value); }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            int i = set.FindIndex(p => p.Key == name);
            return i < 0 ? default(T) : (T)set[i].Value;
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            int i = set.FindIndex(p => p.Key == name);
            if (i < 0)
            {
                set.Add(new KeyValuePair<string, object>(name, value));
            }
            else
            {
                set[i] = new KeyValuePair<string, object>(name, value);
            }
        }

        /// <summary>
        /// No Id is given to the item, so a second Save writes another file, whereas EWS throws
        /// when asked to create an item that already has an Id.
        /// </summary>
        public void Save(FolderId parentFolderId)
        {
            string file = Path.Combine(service.Locate(parentFolderId), Guid.NewGuid().ToString("N"));
            if (this is EmailMessage email && email.MimeContent != null)
            {
                File.WriteAllBytes(file + ".eml", email.MimeContent.Content);
                return;
            }
            using (StreamWriter w = new StreamWriter(file + ".txt"))
            {
                foreach (KeyValuePair<string, object> p in set)
                {
                    if (p.Value is IDictionary entries)
                    {
                        foreach (DictionaryEntry e in entries)
                        {
                            Write(w, p.Key + "[" + e.Key + "]", e.Value);
                        }
                    }
                    else if (p.Value is IList list)
                    {
                        Write(w, p.Key, string.Join("; ", list.Cast<object>()));
                    }
                    else
                    {
                        Write(w, p.Key, p.Value);
                    }
                }
            }
        }

        static void Write(TextWriter w, string name, object value)
        {
            string text = value is DateTime date ? date.ToString("s") : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(text))
            {
                w.WriteLine(name + ": " + text.Replace("\r\n", "\n").Replace("\n", "\\n"));
            }
        }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service, "IPM.Note")
        {
        }

        public MimeContent MimeContent { get; set; }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service, "IPM.Appointment")
        {
            RequiredAttendees = new List<string>();
        }

        public string Location { get => Get<string>(); set => Set(value); }
        public DateTime Start { get => Get<DateTime>(); set => Set(value); }
        public DateTime End { get => Get<DateTime>(); set => Set(value); }
        /// <summary>
        /// RequiredAttendees is a List&lt;string&gt; here, not EWS's AttendeeCollection, though
        /// both take an address through Add.
        /// </summary>
        public List<string> RequiredAttendees { get => Get<List<string>>(); private set => Set(value); }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service, "IPM.Task")
        {
        }

        public DateTime? DueDate { get => Get<DateTime?>(); set => Set(value); }
        public DateTime? CompleteDate { get => Get<DateTime?>(); set => Set(value); }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service, "IPM.Contact")
        {
            PhysicalAddresses = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();
            EmailAddresses = new Dictionary<EmailAddressKey, EmailAddress>();
            PhoneNumbers = new Dictionary<PhoneNumberKey, string>();
        }

        public string DisplayName { get => Get<string>(); set => Set(value); }
        public string GivenName { get => Get<string>(); set => Set(value); }
        public string MiddleName { get => Get<string>(); set => Set(value); }
        public string Surname { get => Get<string>(); set => Set(value); }
        public string Initials { get => Get<string>(); set => Set(value); }
        public string NickName { get => Get<string>(); set => Set(value); }
        public FileAsMapping FileAsMapping { get => Get<FileAsMapping>(); set => Set(value); }
        public string CompanyName { get => Get<string>(); set => Set(value); }
        public string Department { get => Get<string>(); set => Set(value); }
        public string Manager { get => Get<string>(); set => Set(value); }
        public string OfficeLocation { get => Get<string>(); set => Set(value); }
        public string Profession { get => Get<string>(); set => Set(value); }
        public string JobTitle { get => Get<string>(); set => Set(value); }
        public string AssistantName { get => Get<string>(); set => Set(value); }
        public string BusinessHomePage { get => Get<string>(); set => Set(value); }
        public string SpouseName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// These are plain Dictionary objects here, in place of EWS's PhysicalAddressDictionary,
        /// EmailAddressDictionary and PhoneNumberDictionary classes.
        /// </summary>
        public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get => Get<Dictionary<PhysicalAddressKey, PhysicalAddressEntry>>(); private set => Set(value); }
        public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get => Get<Dictionary<EmailAddressKey, EmailAddress>>(); private set => Set(value); }
        public Dictionary<PhoneNumberKey, string> PhoneNumbers { get => Get<Dictionary<PhoneNumberKey, string>>(); private set => Set(value); }
    }
}
