/*
 * Tests OLMFileReader in two stages. ExtractOLMMessageNew parses an archive's XML item files into
 * OLMMessageInfo records, and the CreateMapi methods turn those records into Aspose MAPI objects.
 * Open builds an archive with TestOlm and opens it with SevenZipExtractor. It fills olmfileInfo
 * with one record per file, split into folder and name, and makes a fresh temp directory for
 * extracted attachments. Read finds an entry by file name and parses it. Most MAPI tests build
 * their records in code; one saves the message as EML and reparses it with MimeKit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Email;
using Aspose.Email.Mapi;
using DallaTor.projects.OLMConverter;
using MimeKit;
using SevenZip;
using Xunit;

namespace OLMConverter.Tests
{
    public class OLMFileReaderTests
    {
        /// <summary>
        /// Archive path of the one attachment. The message's OPFAttachmentURL names it, and
        /// OpenMail stores the attachment text at this same path.
        /// </summary>
        private const string At = "Local/com.microsoft.__Attachments/a1";

        private static string Addr(string element, string user)
        {
            return "<" + element + "><emailAddress OPFContactEmailAddressAddress=\"" + user + "@example.com\" OPFContactEmailAddressName=\"" + user.ToUpper() + "\" OPFContactEmailAddressType=\"0\"/></" + element + ">";
        }

        /// <summary>
        /// One email that fills every field the reader maps. The HTML body is entity-escaped here,
        /// so the parser must hand it back unescaped. Each of the six address roles gets its own
        /// user, so a mix-up between roles shows in the checks.
        /// </summary>
        private static readonly string Mail = "<emails><email>"
            + "<OPFMessageCopySubject>Quarterly</OPFMessageCopySubject><OPFMessageCopyBody>plain text</OPFMessageCopyBody>"
            + "<OPFMessageCopyHTMLBody>&lt;p&gt;html text&lt;/p&gt;</OPFMessageCopyHTMLBody>"
            + "<OPFMessageCopySentTime>2024-03-01T10:00:00</OPFMessageCopySentTime><OPFMessageCopyReceivedTime>2024-03-01T10:05:00</OPFMessageCopyReceivedTime>"
            + "<OPFMessageGetHasHTML>1</OPFMessageGetHasHTML><OPFMessageIsRead>1</OPFMessageIsRead><OPFMessageGetPriority>3</OPFMessageGetPriority>"
            + Addr("OPFMessageCopyFromAddresses", "alice") + Addr("OPFMessageCopySenderAddress", "assistant") + Addr("OPFMessageCopyToAddresses", "bob")
            + Addr("OPFMessageCopyCCAddresses", "carol") + Addr("OPFMessageCopyBCCAddresses", "dave") + Addr("OPFMessageCopyReplyToAddresses", "reply")
            + "<OPFMessageCopyAttachmentList><messageAttachment OPFAttachmentName=\"report.txt\" OPFAttachmentContentType=\"text/plain\" OPFAttachmentURL=\"" + At + "\"/></OPFMessageCopyAttachmentList>"
            + "</email></emails>";

        // Opened as the migrate forms get it from the main form.
        private static OLMFileReader Open(params (string path, string content)[] entries)
        {
            OLMFileReader reader = new OLMFileReader();
            reader.zipfile = new SevenZipExtractor(TestOlm.Build("box.olm", entries));
            // Directories are skipped, and each entry name is cut at its last backslash. For
            // example, Local\Tasks\tasks.xml gives the folder Local\Tasks and the name tasks.xml.
            // The code expects backslash separators, and every entry the tests add sits inside a
            // folder.
            reader.olmfileInfo = reader.zipfile.ArchiveFileData.Where(e => !e.IsDirectory).Select(e => new OLMFileInfo
            {
                FolderPath = e.FileName.Substring(0, e.FileName.LastIndexOf('\\')),
                FileName = e.FileName.Substring(e.FileName.LastIndexOf('\\') + 1),
                FullFilePath = e.FileName,
                entry = e
            }).ToList();
            // Extracted attachments are written under tempPath, and the email test checks they
            // land directly in this directory.
            reader.tempPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "olmread-" + Guid.NewGuid().ToString("N"))).FullName;
            return reader;
        }

        private static OLMMessageInfo Read(OLMFileReader reader, string fileName)
        {
            // Single requires each archive to hold exactly one file with that name; the
            // clsOLMFiles wrapper carries only the archive entry.
            return reader.ExtractOLMMessageNew(new clsOLMFiles { entry = reader.olmfileInfo.Single(f => f.FileName == fileName).entry });
        }

        private static OLMFileReader OpenMail()
        {
            // The mail XML plus the attachment text at the path its OPFAttachmentURL names.
            return Open(("Local/com.microsoft.__Messages/Inbox/message_1.xml", Mail), (At, "report body"));
        }

        [Fact]
        public void ReadsEmailFieldsAddressesAndAttachmentFile()
        {
            OLMFileReader reader = OpenMail();
            OLMMessageInfo info = Read(reader, "message_1.xml");

            Assert.Equal("email", info.messagetype);
            EmailInfoData m = info.MessageInfo;
            // The HTML body comes back unescaped, while ReceivedTime stays the raw string from the
            // XML.
            Assert.Equal(("Quarterly", "plain text", "<p>html text</p>", "2024-03-01T10:05:00"), (m.Subject, m.TextBody, m.HTMLBody, m.ReceivedTime));
            // The flags stay as the raw strings "1", "1" and "3" rather than being converted to
            // bool or number.
            Assert.Equal(("1", "1", "3"), (m.HasHTML, m.IsRead, m.Priority));
            OLMEmailAddress from = m.FromEmailAddress.Single();
            Assert.Equal(("alice@example.com", "ALICE", "0"), (from.Address, from.Name, from.type));
            // Each role's list holds one address, and its lower-cased name is the user given to
            // Addr, so a role read from the wrong element fails here.
            Assert.Equal(new[] { "assistant", "bob", "carol", "dave", "reply" },
                new[] { m.SenderAddress, m.ToEmailAddress, m.CcEmailAddress, m.BCCEmailAddress, m.ReplyToAddresses }.Select(l => l.Single().Name.ToLower()));

            Attachments attachment = m.EmailAttachments.Single();
            // Every attribute of messageAttachment is kept in document order; stripping the
            // OPFAttachment prefix leaves Name, ContentType and URL.
            Assert.Equal(new[] { "Name=report.txt", "ContentType=text/plain", "URL=" + At }, attachment.Attachment.Select(a => a.Name.Replace("OPFAttachment", "") + "=" + a.Value));
            // The attachment is written into tempPath under its OPFAttachmentName and holds the
            // text stored at At.
            Assert.Equal(("report.txt", reader.tempPath, "report body"), (attachment.attachmentName, Path.GetDirectoryName(attachment.FullPath), File.ReadAllText(attachment.FullPath)));
        }

        [Fact]
        public void ReadsContactAppointmentTaskAndNoteRecords()
        {
            // The first contact has an unknown OPFContactSomethingNew element, and its address
            // child is named contactEmailAddress; the reader must get past both and still read the
            // address. The note file has a single note as its root instead of a list.
            OLMFileReader reader = Open(
                ("Local/Address Book/contacts.xml", "<contacts><contact><OPFContactCopyDisplayName>Ann Lee</OPFContactCopyDisplayName>"
                    + "<OPFContactSomethingNew>x</OPFContactSomethingNew>"
                    + "<OPFContactCopyEmailAddressList><contactEmailAddress OPFContactEmailAddressAddress=\"ann@example.com\" OPFContactEmailAddressType=\"0\"/></OPFContactCopyEmailAddressList>"
                    + "</contact><contact><OPFContactCopyDisplayName>Bo</OPFContactCopyDisplayName></contact></contacts>"),
                ("Local/Calendar/calendar.xml", "<appointments><appointment><OPFCalendarEventCopySummary>Review</OPFCalendarEventCopySummary></appointment></appointments>"),
                ("Local/Tasks/tasks.xml", "<tasks><task><OPFTaskCopyName>File taxes</OPFTaskCopyName><OPFTaskGetPriority>1</OPFTaskGetPriority></task></tasks>"),
                ("Local/Notes/note.xml", "<note><OPFNoteCopyTitle>Idea</OPFNoteCopyTitle><OPFNoteCopyText>Write it</OPFNoteCopyText></note>"));

            OLMMessageInfo contacts = Read(reader, "contacts.xml");
            Assert.Equal("contact", contacts.messagetype);
            // Both contacts come back in file order, including Bo, who has only a display name.
            Assert.Equal(new[] { "Ann Lee", "Bo" }, contacts.ContactInfo.Select(c => c.OPFContactCopyDisplayName));
            Assert.Equal("ann@example.com", contacts.ContactInfo[0].OPFContactCopyEmailAddressList.Single().Address);

            OLMMessageInfo calendar = Read(reader, "calendar.xml");
            // Each record type sets its own messagetype and fills only its own list.
            Assert.Equal(("appointment", "Review"), (calendar.messagetype, calendar.appointmentList.Single().OPFCalendarEventCopySummary));

            OLMMessageInfo tasks = Read(reader, "tasks.xml");
            Assert.Equal(("task", "File taxes", "1"), (tasks.messagetype, tasks.taskList.Single().OPFTaskCopyName, tasks.taskList.Single().OPFTaskGetPriority));

            // A single record as the root element.
            OLMMessageInfo notes = Read(reader, "note.xml");
            Assert.Equal(("note", "Idea", "Write it"), (notes.messagetype, notes.noteList.Single().OPFNoteCopyTitle, notes.noteList.Single().OPFNoteCopyText));
        }

        [Fact]
        public void MapiMessageCarriesTheMailAndItsEml()
        {
            OLMFileReader reader = OpenMail();
            // Parses the mail first, then converts the parsed record, as the import does.
            MapiMessage message = reader.CreateMapiMessage(Read(reader, "message_1.xml"));

            // Sender name and address come from the From list, not from the Sender list, when both
            // are present.
            Assert.Equal(("IPM.Note", "ALICE", "alice@example.com"), (message.MessageClass, message.SenderName, message.SenderEmailAddress));
            // To, CC and BCC become recipients in that order with matching types; Reply-To adds no
            // recipient.
            Assert.Equal(new[] { "bob@example.com:MAPI_TO", "carol@example.com:MAPI_CC", "dave@example.com:MAPI_BCC" },
                message.Recipients.Select(r => r.EmailAddress + ":" + r.RecipientType));
            Assert.Equal(("<p>html text</p>", "plain text"), (message.BodyHtml, message.Body));
            // SentTime becomes ClientSubmitTime and ReceivedTime becomes DeliveryTime; IsRead "1"
            // becomes true.
            Assert.Equal((new DateTime(2024, 3, 1, 10, 0, 0), new DateTime(2024, 3, 1, 10, 5, 0), true), (message.ClientSubmitTime, message.DeliveryTime, message.IsRead));

            MemoryStream eml = new MemoryStream();
            // Saving as EML and reloading it with MimeKit checks that the message survives a round
            // trip, not only its MAPI properties.
            message.Save(eml, SaveOptions.DefaultEml);
            eml.Position = 0;
            MimeMessage mime = MimeMessage.Load(eml);
            Assert.Equal(("Quarterly", "alice@example.com", "bob@example.com", "carol@example.com"),
                (mime.Subject, mime.From.Mailboxes.Single().Address, mime.To.Mailboxes.Single().Address, mime.Cc.Mailboxes.Single().Address));
            Assert.Contains("html text", mime.HtmlBody);
            // Exactly one MIME part is an attachment. DecodeTo removes its transfer encoding so
            // the bytes can be compared with the stored text.
            MimePart part = mime.Attachments.OfType<MimePart>().Single();
            MemoryStream content = new MemoryStream();
            part.Content.DecodeTo(content);
            Assert.Equal(("report.txt", "report body"), (part.FileName, System.Text.Encoding.UTF8.GetString(content.ToArray())));
        }

        [Fact]
        public void MapiMessageFallsBackToSenderAndLeavesBadDatesUnset()
        {
            // Only the Sender list is set, SentTime does not parse, IsRead is the word true, and
            // the attachment has no file path.
            EmailInfoData data = new EmailInfoData
            {
                SenderAddress = new List<OLMEmailAddress> { new OLMEmailAddress { Address = "assistant@example.com" } },
                SentTime = "not a date",
                IsRead = "true",
                EmailAttachments = new List<Attachments> { new Attachments { attachmentName = "gone.txt" } }
            };
            MapiMessage message = new OLMFileReader().CreateMapiMessage(new OLMMessageInfo { MessageInfo = data });

            // Sender is used when From is missing. The bad date leaves ClientSubmitTime at
            // DateTime.MinValue instead of throwing. "true" reads as read just like "1". The
            // attachment without a path is left out.
            Assert.Equal(("assistant@example.com", DateTime.MinValue, true, 0), (message.SenderEmailAddress, message.ClientSubmitTime, message.IsRead, message.Attachments.Count));
        }

        [Fact]
        public void MapiContactCarriesNamesAddressesPhonesAndNotes()
        {
            List<OLMEmailAddress> Emails(params string[] users)
            {
                return users.Select(u => new OLMEmailAddress { Address = u + "@example.com", Name = u.ToUpper() }).ToList();
            }
            MapiContact contact = new OLMFileReader().CreateMapiContact(new ContactInfoData
            {
                OPFContactCopyDisplayName = "Ann Lee", OPFContactCopyFirstName = "Ann", OPFContactCopyLastName = "Lee", OPFContactCopyBusinessCompany = "Acme",
                OPFContactCopyEmailAddressList = Emails("a", "b"), OPFContactCopyDefaultEmailAddress = Emails("a", "c", "d"),
                OPFContactCopyCellPhone = "555-1", OPFContactMainPhone = "555-2", OPFContactCopyHomeCity = "Springfield", OPFContactCopyBusinessCity = "Shelbyville",
                OPFContactCopyNotes = "<b>rich</b>", OPFContactCopyNotesPlain = "plain"
            });

            // Subject and display name both come from OPFContactCopyDisplayName, and Body takes
            // the plain notes rather than the HTML ones.
            Assert.Equal(("Ann Lee", "Ann Lee", "Ann", "Lee", "Acme", "plain"), (contact.Subject, contact.NameInfo.DisplayName, contact.NameInfo.GivenName, contact.NameInfo.Surname, contact.ProfessionalInfo.CompanyName, contact.Body));
            MapiContactElectronicAddressPropertySet e = contact.ElectronicAddresses;
            // E-mail slots fill from the address list first (a, b), then from the default list
            // with the repeated a skipped (c). d is dropped because a MAPI contact has only three
            // e-mail slots.
            Assert.Equal(new[] { "a@example.com:A", "b@example.com:B", "c@example.com:C" }, new[] { e.Email1, e.Email2, e.Email3 }.Select(a => a.EmailAddress + ":" + a.DisplayName));
            // Cell phone maps to mobile and main phone to company main; an unset number such as
            // the pager stays null.
            Assert.Equal(("555-1", "555-2", null), (contact.Telephones.MobileTelephoneNumber, contact.Telephones.CompanyMainTelephoneNumber, contact.Telephones.PagerTelephoneNumber));
            Assert.Equal(("Springfield", "Shelbyville"), (contact.PhysicalAddresses.HomeAddress.City, contact.PhysicalAddresses.WorkAddress.City));
        }

        [Fact]
        public void MapiAppointmentCarriesSummaryTimesDescriptionAndAttendees()
        {
            MapiCalendar calendar = new OLMFileReader().CreateMapiAppointment(new AppointmentInfoData
            {
                OPFCalendarEventCopySummary = "Review", OPFCalendarEventCopyLocation = "Room 1", OPFCalendarEventCopyDescription = "formatted only",
                OPFCalendarEventCopyStartTime = "2024-05-02T09:00:00", OPFCalendarEventCopyEndTime = "2024-05-02T10:30:00",
                OPFCalendarEventCopyAttendeeList = new List<OLMEmailAddress> { new OLMEmailAddress { Address = "bob@example.com", Name = "Bob" } }
            });

            // The description becomes the body, and the single attendee keeps both its address and
            // its name.
            Assert.Equal(("Review", "Room 1", "formatted only", "bob@example.com", "Bob"), (calendar.Subject, calendar.Location, calendar.Body, calendar.Attendees.Single().EmailAddress, calendar.Attendees.Single().DisplayName));
            // Start and end are parsed from their ISO strings into exact DateTime values.
            Assert.Equal((new DateTime(2024, 5, 2, 9, 0, 0), new DateTime(2024, 5, 2, 10, 30, 0)), (calendar.StartDate, calendar.EndDate));
        }

        /// <summary>
        /// Priority text maps to importance: "2" gives High, the word low gives Low, and "3" gives
        /// Normal.
        /// </summary>
        [Theory]
        [InlineData("2", MapiImportance.High)]
        [InlineData("low", MapiImportance.Low)]
        [InlineData("3", MapiImportance.Normal)]
        public void MapiTaskCarriesNameNoteDatesAndPriority(string priority, MapiImportance importance)
        {
            MapiTask task = new OLMFileReader().CreateMapiTask(new TaskInfoData
            {
                OPFTaskCopyName = "File taxes", OPFTaskCopyNote = "<i>soon</i>", OPFTaskCopyNotePlain = "soon",
                OPFTaskCopyDueDateTime = "2024-04-15T00:00:00", OPFTaskGetPriority = priority
            });

            // Body takes the plain note rather than the HTML one.
            Assert.Equal(("File taxes", "soon", importance), (task.Subject, task.Body, task.Importance));
            // The due date parses to midnight, and with no completion data DateCompleted stays
            // DateTime.MinValue.
            Assert.Equal((new DateTime(2024, 4, 15), DateTime.MinValue), (task.DueDate, task.DateCompleted));
        }

        [Fact]
        public void MapiNoteCarriesTitleAndText()
        {
            MapiNote note = new OLMFileReader().CreateMapiNote(new NoteInfoData { OPFNoteCopyTitle = "Idea", OPFNoteCopyText = "Write it" });

            Assert.Equal(("Idea", "Write it"), (note.Subject, note.Body));
        }
    }
}
