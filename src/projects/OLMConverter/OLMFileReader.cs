/*
 * Turns the XML item files of an archive, opened through a SevenZipExtractor, into MAPI emails,
 * contacts, appointments, tasks and notes. A caller first sets zipfile, olmfileInfo and tempPath,
 * then calls ExtractOLMMessageNew for one entry. That method loads the entry's XML and fills the
 * data object matching its root element, copying child elements into same-named properties through
 * reflection. The Create methods then turn that data into MAPI items: CreateMapiMessage takes the
 * whole OLMMessageInfo, and the others take one record each from the matching list. Attachments
 * are extracted to files under tempPath while the email is read and are read back from those files
 * when the message is built, so the files must outlive that step.
 */
using Aspose.Email.Mapi;
using SevenZip;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DallaTor.projects.OLMConverter
{
    /// <summary>
    /// Reads one item file of an open archive and builds the MAPI items the migrate forms upload.
    /// </summary>
    public class OLMFileReader
    {
        /// <summary>
        /// Folder that attachment files are extracted into. ReadAttachment combines it with each
        /// file name, so it must be set before an email with attachments is read.
        /// </summary>
        public string tempPath { get; set; }
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        /// <summary>
        /// Archive entries that attachment URLs are matched against by FullFilePath. The entry
        /// found also gives the index that ExtractFile needs.
        /// </summary>
        public List<OLMFileInfo> olmfileInfo { get; set; }
        /// <summary>
        /// The open archive. Both item XML and attachment files are pulled from it by entry index,
        /// so it must stay open until every item and attachment has been read.
        /// </summary>
        public SevenZipExtractor zipfile { get; set; }
        public bool isFolderSelectionOption { get; set; }
        public string currentFolderPath { get; set; }

        /// <summary>
        /// Mail element names, once "OPFMessageCopy", "OPFMessageGet" or "OPFMessage" is cut off,
        /// that differ from their EmailInfoData field; all others match the field's name.
        /// </summary>
        private static readonly Dictionary<string, string> MessageFieldNames = new Dictionary<string, string>
        {
            { "Body", "TextBody" },
            { "FromAddresses", "FromEmailAddress" },
            { "ToAddresses", "ToEmailAddress" },
            { "CCAddresses", "CcEmailAddress" },
            { "BCCAddresses", "BCCEmailAddress" },
            { "ThreadTopic", "Topic" }
        };

        /// <summary>
        /// The root element names the type: "emails" or "email" gives "email", "contacts" gives
        /// "contact", and so on. A plural root holds one record per child.
        /// </summary>
        public OLMMessageInfo ExtractOLMMessageNew(clsOLMFiles olmFile)
        {
            XElement root;
            using (MemoryStream stream = new MemoryStream())
            {
                zipfile.ExtractFile(olmFile.entry.Index, stream);
                // The entry is extracted whole into memory. The position must go back to 0 before
                // loading, or XDocument.Load would start at the end of the stream and find no XML.
                stream.Position = 0;
                root = XDocument.Load(stream).Root;
            }
            string rootName = root.Name.LocalName;
            // A root name ending in s counts as plural, so its children are the records; otherwise
            // the root itself is the only record.
            IEnumerable<XElement> records = rootName.EndsWith("s") ? root.Elements() : new[] { root };

            OLMMessageInfo info = new OLMMessageInfo();
            // TrimEnd strips every trailing s, not just one. A root whose type matches none of the
            // five cases leaves every data field of the result null, with only messagetype set.
            info.messagetype = rootName.TrimEnd('s');
            switch (info.messagetype)
            {
                case "email":
                    // Only the first record becomes the message, and further records under an
                    // "emails" root are ignored. An "emails" root with no children makes First
                    // throw InvalidOperationException.
                    info.MessageInfo = ReadEmail(records.First());
                    break;
                case "contact":
                    info.ContactInfo = ReadRecords<ContactInfoData>(records);
                    break;
                case "appointment":
                    info.appointmentList = ReadRecords<AppointmentInfoData>(records);
                    break;
                case "task":
                    info.taskList = ReadRecords<TaskInfoData>(records);
                    break;
                case "note":
                    info.noteList = ReadRecords<NoteInfoData>(records);
                    break;
            }
            return info;
        }

        /// <summary>
        /// Walks the children of one email element. The attachment list becomes Attachments
        /// entries; every other child has its prefix cut and its name mapped through
        /// MessageFieldNames, then goes through SetField to the EmailInfoData property of that
        /// name.
        /// </summary>
        private EmailInfoData ReadEmail(XElement email)
        {
            EmailInfoData data = new EmailInfoData();
            // Created up front so EmailAttachments is never null, even for a mail without an
            // attachment list; CreateMapiMessage loops over it without a null check.
            data.EmailAttachments = new List<Attachments>();
            foreach (XElement element in email.Elements())
            {
                if (element.Name.LocalName == "OPFMessageCopyAttachmentList")
                {
                    foreach (XElement attachment in element.Elements())
                    {
                        data.EmailAttachments.Add(ReadAttachment(attachment));
                    }
                }
                else
                {
                    // The prefix is cut only at the start, with Copy or Get taken as part of it.
                    // So "OPFMessageCopyFromAddresses" gives "FromAddresses", which the map turns
                    // into "FromEmailAddress", and "OPFMessageCopySubject" gives "Subject".
                    string name = Regex.Replace(element.Name.LocalName, "^OPFMessage(Copy|Get)?", "");
                    string fieldName;
                    if (MessageFieldNames.TryGetValue(name, out fieldName))
                    {
                        name = fieldName;
                    }
                    // GetProperty matches case-sensitively and gives null for a name EmailInfoData
                    // lacks, which SetField then skips. A repeated element overwrites the earlier
                    // value.
                    SetField(data, typeof(EmailInfoData).GetProperty(name), element);
                }
            }
            return data;
        }

        /// <summary>
        /// Keeps every attribute and extracts the file that OPFAttachmentURL names into tempPath;
        /// FullPath stays null when the archive has no such file.
        /// </summary>
        private Attachments ReadAttachment(XElement element)
        {
            Attachments attachment = new Attachments();
            // Attributes are copied under their local names, with any namespace dropped.
            attachment.Attachment = element.Attributes().Select(a => new NodeAttibute { Name = a.Name.LocalName, Value = a.Value }).ToList();
            attachment.attachmentName = (string)element.Attribute("OPFAttachmentName");
            // A missing URL becomes an empty string. Slashes become backslashes on both sides, so
            // a URL written with / still matches an entry path written with \, though the match
            // stays case-sensitive.
            string url = ((string)element.Attribute("OPFAttachmentURL") ?? "").Replace('/', '\\');
            OLMFileInfo file = olmfileInfo.FirstOrDefault(f => f.FullFilePath.Replace('/', '\\') == url);
            if (file != null)
            {
                // The entry's index keeps files of the same name apart.
                string path = Path.Combine(tempPath, file.entry.Index + "_" + file.FileName);
                // The path is index, underscore and file name, so entry 42 named report.pdf gives
                // 42_report.pdf under tempPath. File.Create overwrites any file already there, so
                // reading the same attachment twice leaves one copy.
                using (FileStream stream = File.Create(path))
                {
                    zipfile.ExtractFile(file.entry.Index, stream);
                }
                // Set only after extraction finishes. If ExtractFile throws, the exception leaves
                // this method and no Attachments is returned.
                attachment.FullPath = path;
            }
            return attachment;
        }

        /// <summary>
        /// Each child element sets the property of the same name; unknown names are skipped.
        /// </summary>
        private static List<T> ReadRecords<T>(IEnumerable<XElement> records) where T : new()
        {
            // Never null: when there are no records, the result is an empty list.
            List<T> list = new List<T>();
            foreach (XElement record in records)
            {
                T item = new T();
                foreach (XElement element in record.Elements())
                {
                    // Only the local name is used, so a namespace on the element is ignored. Names
                    // match case-sensitively, and a later element of the same name overwrites an
                    // earlier one.
                    SetField(item, typeof(T).GetProperty(element.Name.LocalName), element);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Only string and List&lt;OLMEmailAddress&gt; properties are written. A property of any
        /// other type keeps its default, with no conversion attempted.
        /// </summary>
        private static void SetField(object target, PropertyInfo property, XElement element)
        {
            if (property == null)
            {
                return;
            }
            if (property.PropertyType == typeof(string))
            {
                // Value is the joined text of the element and all its descendants, so markup
                // nested inside is flattened to its text.
                property.SetValue(target, element.Value);
            }
            else if (property.PropertyType == typeof(List<OLMEmailAddress>))
            {
                property.SetValue(target, ReadAddresses(element));
            }
        }

        /// <summary>
        /// One address per child element, from its attributes ending in Address, Name and Type.
        /// </summary>
        private static List<OLMEmailAddress> ReadAddresses(XElement list)
        {
            List<OLMEmailAddress> addresses = new List<OLMEmailAddress>();
            foreach (XElement element in list.Elements())
            {
                OLMEmailAddress address = new OLMEmailAddress();
                foreach (XAttribute attribute in element.Attributes())
                {
                    string name = attribute.Name.LocalName;
                    // Suffixes are tested in the order Address, Name, Type, and the first that
                    // fits wins. An attribute called AddressType ends in Type, so it sets type,
                    // while DisplayName sets Name; a later attribute of the same kind overwrites
                    // an earlier one.
                    if (name.EndsWith("Address"))
                    {
                        address.Address = attribute.Value;
                    }
                    else if (name.EndsWith("Name"))
                    {
                        address.Name = attribute.Value;
                    }
                    else if (name.EndsWith("Type"))
                    {
                        address.type = attribute.Value;
                    }
                }
                // An element with no matching attribute still adds an address whose fields are all
                // null.
                addresses.Add(address);
            }
            return addresses;
        }

        /// <summary>
        /// Expects MessageInfo to be filled, which ExtractOLMMessageNew does only for an email
        /// root. With a null MessageInfo, the first field access throws NullReferenceException.
        /// </summary>
        public MapiMessage CreateMapiMessage(OLMMessageInfo olmMessage)
        {
            EmailInfoData data = olmMessage.MessageInfo;
            MapiMessage message = new MapiMessage();
            message.MessageClass = "IPM.Note";
            message.Subject = data.Subject;
            // The sender is the first From address. The first SenderAddress is used only when From
            // is null or empty, and with neither the sender fields stay unset.
            OLMEmailAddress sender = OrEmpty(data.FromEmailAddress).Concat(OrEmpty(data.SenderAddress)).FirstOrDefault();
            if (sender != null)
            {
                message.SenderName = sender.Name;
                message.SenderEmailAddress = sender.Address;
            }
            // Recipients are added in the order To, Cc, Bcc, each keeping its own recipient type.
            AddRecipients(message.Recipients, data.ToEmailAddress, MapiRecipientType.MAPI_TO);
            AddRecipients(message.Recipients, data.CcEmailAddress, MapiRecipientType.MAPI_CC);
            AddRecipients(message.Recipients, data.BCCEmailAddress, MapiRecipientType.MAPI_BCC);
            message.BodyHtml = data.HTMLBody;
            message.Body = data.TextBody;
            message.ClientSubmitTime = ParseDate(data.SentTime);
            message.DeliveryTime = ParseDate(data.ReceivedTime);
            // Only "1", or "true" in any case, counts as read; null, "0" or any other text gives
            // unread.
            message.IsRead = data.IsRead == "1" || string.Equals(data.IsRead, "true", StringComparison.OrdinalIgnoreCase);
            foreach (Attachments attachment in data.EmailAttachments)
            {
                if (attachment.FullPath != null)
                {
                    // Reads back the file ReadAttachment wrote, so that temp file must still
                    // exist, and the whole file is loaded into memory. Attachments whose file was
                    // not found in the archive have a null FullPath and are left out.
                    message.Attachments.Add(attachment.attachmentName, File.ReadAllBytes(attachment.FullPath));
                }
            }
            return message;
        }

        public MapiContact CreateMapiContact(ContactInfoData data)
        {
            MapiContact contact = new MapiContact();
            // The display name doubles as the contact's subject.
            contact.Subject = data.OPFContactCopyDisplayName;
            contact.Body = Plain(data.OPFContactCopyNotesPlain, data.OPFContactCopyNotes);
            contact.NameInfo.DisplayName = data.OPFContactCopyDisplayName;
            contact.NameInfo.GivenName = data.OPFContactCopyFirstName;
            contact.NameInfo.MiddleName = data.OPFContactCopyMiddleName;
            contact.NameInfo.Surname = data.OPFContactCopyLastName;
            contact.NameInfo.Nickname = data.OPFContactCopyNickName;
            contact.ProfessionalInfo.CompanyName = data.OPFContactCopyBusinessCompany;
            contact.ProfessionalInfo.DepartmentName = data.OPFContactCopyBusinessDepartment;
            contact.ProfessionalInfo.Title = data.OPFContactCopyBusinessTitle;
            contact.ProfessionalInfo.OfficeLocation = data.OPFContactCopyBusinessOffice;
            contact.PersonalInfo.SpouseName = data.OPFContactCopySpousesName;
            contact.PersonalInfo.BusinessHomePage = data.OPFContactCopyBusinessHomePage;
            contact.PersonalInfo.PersonalHomePage = data.OPFContactCopyHomeWebPage;

            MapiContactTelephonePropertySet phones = contact.Telephones;
            phones.BusinessTelephoneNumber = data.OPFContactCopyBusinessPhone;
            phones.Business2TelephoneNumber = data.OPFContactCopyBusinessPhone2;
            phones.HomeTelephoneNumber = data.OPFContactCopyHomePhone;
            phones.Home2TelephoneNumber = data.OPFContactCopyHomePhone2;
            phones.MobileTelephoneNumber = data.OPFContactCopyCellPhone;
            phones.OtherTelephoneNumber = data.OPFContactCopyOtherPhone;
            phones.PagerTelephoneNumber = data.OPFContactCopyPager;
            phones.RadioTelephoneNumber = data.OPFContactCopyRadioPhone;
            phones.AssistantTelephoneNumber = data.OPFContactCopyAssistantPhone;
            phones.CompanyMainTelephoneNumber = data.OPFContactMainPhone;
            contact.ElectronicAddresses.HomeFax.FaxNumber = data.OPFContactCopyHomeFax;
            contact.ElectronicAddresses.BusinessFax.FaxNumber = data.OPFContactCopyBusinessFax;

            SetAddress(contact.PhysicalAddresses.HomeAddress, data.OPFContactCopyHomeStreetAddress, data.OPFContactCopyHomeCity, data.OPFContactCopyHomeState, data.OPFContactCopyHomeZip, data.OPFContactCopyHomeCountry);
            SetAddress(contact.PhysicalAddresses.WorkAddress, data.OPFContactCopyBusinessStreetAddress, data.OPFContactCopyBusinessCity, data.OPFContactCopyBusinessState, data.OPFContactCopyBusinessZip, data.OPFContactCopyBusinessCountry);
            SetAddress(contact.PhysicalAddresses.OtherAddress, data.OPFContactCopyOtherStreetAddress, data.OPFContactCopyOtherCity, data.OPFContactCopyOtherState, data.OPFContactCopyOtherZip, data.OPFContactCopyOtherCountry);

            // The address list first, then the default address; each address once, three at most.
            List<OLMEmailAddress> emails = OrEmpty(data.OPFContactCopyEmailAddressList)
                .Concat(OrEmpty(data.OPFContactCopyDefaultEmailAddress))
                .Where(e => !string.IsNullOrEmpty(e.Address))
                .GroupBy(e => e.Address.ToLower()).Select(g => g.First()).ToList();
            MapiContactElectronicAddress[] slots = { contact.ElectronicAddresses.Email1, contact.ElectronicAddresses.Email2, contact.ElectronicAddresses.Email3 };
            for (int i = 0; i < slots.Length && i < emails.Count; i++)
            {
                slots[i].EmailAddress = emails[i].Address;
                slots[i].DisplayName = emails[i].Name;
            }
            return contact;
        }

        public MapiCalendar CreateMapiAppointment(AppointmentInfoData data)
        {
            MapiCalendar calendar = new MapiCalendar();
            calendar.Subject = data.OPFCalendarEventCopySummary;
            calendar.Location = data.OPFCalendarEventCopyLocation;
            calendar.StartDate = ParseDate(data.OPFCalendarEventCopyStartTime);
            calendar.EndDate = ParseDate(data.OPFCalendarEventCopyEndTime);
            calendar.Body = Plain(data.OPFCalendarEventCopyDescriptionPlain, data.OPFCalendarEventCopyDescription);
            // Every attendee is added as a To recipient, with no split into required and optional.
            AddRecipients(calendar.Attendees, data.OPFCalendarEventCopyAttendeeList, MapiRecipientType.MAPI_TO);
            return calendar;
        }

        /// <summary>
        /// Priority on the X-Priority scale (1 highest, 3 normal, 5 lowest) or as a word.
        /// </summary>
        public MapiTask CreateMapiTask(TaskInfoData data)
        {
            MapiTask task = new MapiTask();
            task.Subject = data.OPFTaskCopyName;
            task.Body = Plain(data.OPFTaskCopyNotePlain, data.OPFTaskCopyNote);
            task.DueDate = ParseDate(data.OPFTaskCopyDueDateTime);
            task.DateCompleted = ParseDate(data.OPFTaskCopyCompletedDateTime);
            // The value is trimmed and lowercased first, so " High " counts as high and null
            // becomes empty. Any value other than 1, 2, 4, 5, high or low, including "3", leaves
            // Importance as MapiTask set it.
            string priority = (data.OPFTaskGetPriority ?? "").Trim().ToLower();
            if (priority == "1" || priority == "2" || priority == "high")
            {
                task.Importance = MapiImportance.High;
            }
            else if (priority == "4" || priority == "5" || priority == "low")
            {
                task.Importance = MapiImportance.Low;
            }
            return task;
        }

        public MapiNote CreateMapiNote(NoteInfoData data)
        {
            MapiNote note = new MapiNote();
            note.Subject = data.OPFNoteCopyTitle;
            note.Body = data.OPFNoteCopyText;
            return note;
        }

        /// <summary>
        /// A null list adds nothing. Each address is added as read, even when its Address is null
        /// or empty.
        /// </summary>
        private static void AddRecipients(MapiRecipientCollection recipients, List<OLMEmailAddress> addresses, MapiRecipientType type)
        {
            foreach (OLMEmailAddress address in OrEmpty(addresses))
            {
                recipients.Add(address.Address, address.Name, type);
            }
        }

        /// <summary>
        /// Gives a fresh empty list for null, so callers can enumerate or Concat without a check;
        /// the caller's property stays null.
        /// </summary>
        private static List<OLMEmailAddress> OrEmpty(List<OLMEmailAddress> addresses)
        {
            return addresses ?? new List<OLMEmailAddress>();
        }

        private static void SetAddress(MapiContactPhysicalAddress address, string street, string city, string state, string zip, string country)
        {
            address.Street = street;
            address.City = city;
            address.StateOrProvince = state;
            address.PostalCode = zip;
            address.Country = country;
        }

        /// <summary>
        /// Used for contact, appointment and task bodies. Plain text wins, and the formatted text
        /// is the fallback when the plain one is null or empty; if both are missing, the result is
        /// the formatted value, possibly null.
        /// </summary>
        private static string Plain(string plain, string formatted)
        {
            return string.IsNullOrEmpty(plain) ? formatted : plain;
        }

        /// <summary>
        /// ISO 8601 text; anything unparsable gives DateTime.MinValue, which means unset.
        /// </summary>
        private static DateTime ParseDate(string text)
        {
            DateTime date;
            // RoundtripKind keeps the zone of the text: a trailing Z gives a Utc DateTime, no zone
            // gives Unspecified, and an offset is converted to local time. Null text fails to
            // parse, so it also gives MinValue.
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date) ? date : DateTime.MinValue;
        }
    }
}
