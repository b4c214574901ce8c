/*
 * Copies items that Aspose.Email reads as MAPI objects into one mailbox on an Exchange or Office
 * 365 server, using the EWS managed API. The constructor binds the mailbox's Contacts, Calendar,
 * Tasks and Notes folders once and keeps them as properties. InitFolderPathID finds or creates a
 * nested folder under the message root. Callers pass a FolderId from either source to one of the
 * Import methods. Each Import method copies fields onto a new EWS item and saves it with one
 * server call, reporting the outcome as a string instead of throwing. Every call shares the
 * ExchangeService and mailbox address given at construction, so the service must already be able
 * to reach the server before the constructor runs, because the first binds happen there.
 */
using Aspose.Email;
using Aspose.Email.Mapi;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.IO;

namespace ixrenix_comman_api
{
    /// <summary>
    /// One mailbox of an Exchange or Office 365 server reached through EWS: its folders, and the
    /// import of MAPI items into them. Every import returns "" on success, else the error's text.
    /// </summary>
    public class O365_Lib
    {
        /// <summary>
        /// Every bind, search and save in the class goes through this service. Replacing it after
        /// construction does not rebind the four folders already held, so they keep the ids fetched
        /// through the old service.
        /// </summary>
        public ExchangeService exservices { get; set; }
        public Folder EWS_CurrentFolder { get; set; }
        /// <summary>
        /// Filled by the constructor and null when the bind failed. Callers must check for null
        /// before reading its Id.
        /// </summary>
        public Folder EWS_ContactCurrentFolder { get; set; }
        /// <summary>
        /// Filled by the constructor and null when the Calendar folder could not be bound.
        /// </summary>
        public Folder EWS_CalendarCurrentFolder { get; set; }
        /// <summary>
        /// Filled by the constructor and null when the Tasks folder could not be bound.
        /// </summary>
        public Folder EWS_TaskCurrentFolder { get; set; }
        /// <summary>
        /// Filled by the constructor and null when the Notes folder could not be bound.
        /// </summary>
        public Folder EWS_NotesCurrentFolder { get; set; }
        /// <summary>
        /// The address of the target mailbox. Every FolderId in the class is built with it, so
        /// well-known folder names resolve in this mailbox rather than in the service account's own
        /// mailbox. The constructor always overwrites the initializer.
        /// </summary>
        string mailbox = "";

        /// <summary>
        /// Construction costs four server round trips, one per folder. A failed bind only leaves
        /// that property null and never stops construction.
        /// </summary>
        public O365_Lib(ExchangeService exservices, AccessParameters _access_parameters, string mailbox)
        {
            this.exservices = exservices;
            // This must come before the BindFolder calls below, because BindFolder reads the field
            // to build its FolderId.
            this.mailbox = mailbox;
            EWS_ContactCurrentFolder = BindFolder(WellKnownFolderName.Contacts);
            EWS_CalendarCurrentFolder = BindFolder(WellKnownFolderName.Calendar);
            EWS_TaskCurrentFolder = BindFolder(WellKnownFolderName.Tasks);
            EWS_NotesCurrentFolder = BindFolder(WellKnownFolderName.Notes);
        }

        /// <summary>
        /// The mailbox's well-known folder, or null when it cannot be reached.
        /// </summary>
        private Folder BindFolder(WellKnownFolderName name)
        {
            // Every exception is swallowed here, whether it comes from a network, permission or
            // missing-folder error. The caller only sees null and cannot tell these causes apart.
            try
            {
                // Folder.Bind makes a server call and returns the folder with its properties
                // loaded, including the Id that the Import methods need.
                return Folder.Bind(exservices, new FolderId(name, new Mailbox(mailbox)));
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Finds or creates each level of path ('\' or '/' between levels) under the mailbox's
        /// MsgFolderRoot and returns the last one; null when any level fails.
        /// </summary>
        public Folder InitFolderPathID(string path, string type)
        {
            try
            {
                // Lookup starts at the mailbox's message root, so a path such as "Inbox/Archive"
                // is resolved below that root, one level at a time.
                Folder parent = Folder.Bind(exservices, new FolderId(WellKnownFolderName.MsgFolderRoot, new Mailbox(mailbox)));
                // Separators are removed and empty pieces are skipped, so "\Imported//Mail\" gives
                // the levels "Imported" and "Mail". A path made only of separators gives no
                // levels, and the root itself is returned. A null path throws here, and the catch
                // turns that into null.
                foreach (string name in path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Folder child = null;
                    // FindFolders searches only the direct children of parent. It asks for up to
                    // int.MaxValue results in a single page, so no paging loop is used.
                    foreach (Folder f in exservices.FindFolders(parent.Id, new FolderView(int.MaxValue)))
                    {
                        // This is an exact, case-sensitive comparison. The first child whose name
                        // matches is reused.
                        if (f.DisplayName == name)
                        {
                            child = f;
                            break;
                        }
                    }
                    if (child == null)
                    {
                        // The new folder is created with no folder class set. Save(parent.Id)
                        // creates it on the server and fills in its Id, which the next level then
                        // uses as its parent.
                        child = new Folder(exservices);
                        child.DisplayName = name;
                        child.Save(parent.Id);
                    }
                    // The found or created folder becomes the parent for the next path piece, so
                    // each level nests inside the previous one.
                    parent = child;
                }
                return parent;
            }
            catch
            {
            }
            // Folders created at earlier levels before a failure stay on the server. A retry with
            // the same path finds them by name and does not create them again.
            return null;
        }

        /// <summary>
        /// The message goes up as its EML, the email's MIME content.
        /// </summary>
        public string ImportMailItems(FolderId folder, MapiMessage message)
        {
            try
            {
                // The new message is bound to the same service and is not saved until the end.
                EmailMessage email = new EmailMessage(exservices);
                using (MemoryStream stream = new MemoryStream())
                {
                    // Aspose writes the whole MAPI message, including headers, body and
                    // attachments, as EML into the memory stream.
                    message.Save(stream, SaveOptions.DefaultEml);
                    // ToArray copies the bytes before the using block disposes the stream. The
                    // server rebuilds the item's properties from this MIME content instead of from
                    // fields set one by one.
                    email.MimeContent = new MimeContent("UTF-8", stream.ToArray());
                }
                // Save stores the item in the given folder without sending it, so no mail goes
                // out.
                email.Save(folder);
            }
            catch (Exception ex)
            {
                // Only the exception's message is returned. The caller tells success from failure
                // by checking for the empty string.
                return "Error -- " + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Unset dates (DateTime.MinValue) are left out.
        /// </summary>
        public string ImportAppointmentItems(FolderId folder, MapiCalendar mCalendar)
        {
            try
            {
                // Subject, location and body are copied as they are, including null or empty
                // values.
                Appointment appointment = new Appointment(exservices);
                appointment.Subject = mCalendar.Subject;
                appointment.Location = mCalendar.Location;
                appointment.Body = mCalendar.Body;
                if (mCalendar.StartDate != DateTime.MinValue)
                {
                    appointment.Start = mCalendar.StartDate;
                }
                if (mCalendar.EndDate != DateTime.MinValue)
                {
                    appointment.End = mCalendar.EndDate;
                }
                // Each attendee is added by address alone, as required, whatever role it had in
                // the source. A null Attendees collection makes the foreach throw, and that
                // becomes the returned error text.
                foreach (MapiRecipient attendee in mCalendar.Attendees)
                {
                    appointment.RequiredAttendees.Add(attendee.EmailAddress);
                }
                // This single-argument Save uses the library's default invitation mode, which
                // sends meeting requests to the attendees and keeps a copy.
                appointment.Save(folder);
            }
            catch (Exception ex)
            {
                return "Error -- " + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Unset dates (DateTime.MinValue) are left out.
        /// </summary>
        public string ImportTaskItems(FolderId folder, MapiTask mTask)
        {
            try
            {
                // Task here is the EWS item type, because System.Threading.Tasks is not imported.
                Task task = new Task(exservices);
                task.Subject = mTask.Subject;
                task.Body = mTask.Body;
                // Both enums run Low, Normal, High.
                task.Importance = (Importance)(int)mTask.Importance;
                if (mTask.DueDate != DateTime.MinValue)
                {
                    task.DueDate = mTask.DueDate;
                }
                if (mTask.DateCompleted != DateTime.MinValue)
                {
                    // Only the completion date is copied. The task's status is never set by this
                    // method.
                    task.CompleteDate = mTask.DateCompleted;
                }
                task.Save(folder);
            }
            catch (Exception ex)
            {
                return "Error -- " + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// A note is a sticky-note item (IPM.StickyNote) holding its title and text.
        /// </summary>
        public string ImportStickyNoteItems(FolderId folder, MapiNote mNote)
        {
            try
            {
                // An EmailMessage is used as the container, and its item class is changed before
                // the save.
                EmailMessage note = new EmailMessage(exservices);
                note.ItemClass = "IPM.StickyNote";
                note.Subject = mNote.Subject;
                note.Body = mNote.Body;
                // Save stores the note without sending it. Only the subject and body are carried
                // over from mNote.
                note.Save(folder);
            }
            catch (Exception ex)
            {
                return "Error -- " + ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Builds an EWS Contact from a MAPI contact and saves it into folder. Empty source values
        /// are skipped. Each group (display name, names, professional data and addresses, e-mail,
        /// phones and body) has its own try, so a failure loses only that group. Save errors go to
        /// the console and come back as the returned text; success returns "".
        /// </summary>
        public string ImportContactItems(FolderId folder, MapiContact mContact)
        {

            try
            {
                // All the parts of the contact are built locally and sent to the server only by
                // the single Save near the end.
                Contact newContact1 = new Contact(this.exservices);
                // The three addresses are created up front and filled field by field below. An
                // address whose source has no fields is still attached, with nothing in it.
                PhysicalAddressEntry businessAddress = new PhysicalAddressEntry();
                PhysicalAddressEntry otherAddress = new PhysicalAddressEntry();
                PhysicalAddressEntry homeAddress = new PhysicalAddressEntry();

                // The three e-mail entries are filled below but attached only if they end up with
                // an address.
                EmailAddress er1 = new EmailAddress();
                EmailAddress er2 = new EmailAddress();
                EmailAddress er3 = new EmailAddress();

                // This read is outside the inner tries, so a null NameInfo makes the outer catch
                // return the error text before anything is saved.
                string msg_displayName = mContact.NameInfo.DisplayName;
                if (!string.IsNullOrEmpty(msg_displayName))
                {
                    try
                    {
                        // This guard keeps a failed DisplayName assignment from stopping the other
                        // groups.
                        newContact1.DisplayName = msg_displayName;
                    }
                    catch
                    {
                    }
                }

                try
                {
                    // Unlike most fields, the three name parts are copied even when they are null
                    // or empty.
                    newContact1.GivenName = mContact.NameInfo.GivenName;
                    newContact1.MiddleName = mContact.NameInfo.MiddleName;
                    newContact1.Surname = mContact.NameInfo.Surname;

                    // File-as is always surname comma given name, whatever the source held.
                    newContact1.FileAsMapping = FileAsMapping.SurnameCommaGivenName;
                }
                catch
                {
                }


                try
                {
                    // This try also covers the PersonalInfo fields and all three addresses. An
                    // exception from any getter skips the rest of the block, including the address
                    // attachment at its end.
                    string msg_CompanyName = mContact.ProfessionalInfo.CompanyName;
                    if (!string.IsNullOrEmpty(msg_CompanyName))
                    {
                        newContact1.CompanyName = msg_CompanyName;
                    }
                    string msg_DepartmentName = mContact.ProfessionalInfo.DepartmentName;
                    if (!string.IsNullOrEmpty(msg_DepartmentName))
                    {
                        newContact1.Department = msg_DepartmentName;
                    }
                    string msg_ManagerName = mContact.ProfessionalInfo.ManagerName;
                    if (!string.IsNullOrEmpty(msg_ManagerName))
                    {
                        newContact1.Manager = msg_ManagerName;
                    }
                    string msg_OfficeLocation = mContact.ProfessionalInfo.OfficeLocation;
                    if (!string.IsNullOrEmpty(msg_OfficeLocation))
                    {
                        newContact1.OfficeLocation = msg_OfficeLocation;
                    }
                    string msg_Profession = mContact.ProfessionalInfo.Profession;
                    if (!string.IsNullOrEmpty(msg_Profession))
                    {
                        newContact1.Profession = msg_Profession;
                    }
                    string msg_Title = mContact.ProfessionalInfo.Title;
                    if (!string.IsNullOrEmpty(msg_Title))
                    {
                        newContact1.JobTitle = msg_Title;
                    }
                    string msg_Assistant = mContact.ProfessionalInfo.Assistant;
                    if (!string.IsNullOrEmpty(msg_Assistant))
                    {
                        newContact1.AssistantName = msg_Assistant;
                    }
                    string msg_PersonalHomePage = mContact.PersonalInfo.PersonalHomePage;
                    if (!string.IsNullOrEmpty(msg_PersonalHomePage))
                    {
                    }
                    string msg_BusinessHomePage = mContact.PersonalInfo.BusinessHomePage;
                    if (!string.IsNullOrEmpty(msg_BusinessHomePage))
                    {
                        // A value is copied only when the source string is non-empty, so empty
                        // source values never overwrite what the new Contact holds.
                        newContact1.BusinessHomePage = msg_BusinessHomePage;
                    }
                    string msg_SpouseName = mContact.PersonalInfo.SpouseName;
                    if (!string.IsNullOrEmpty(msg_SpouseName))
                    {
                        newContact1.SpouseName = msg_SpouseName;
                    }

                    // Address is written to Street first, and Street, when present, overwrites it.
                    // The work and other addresses follow the same order.
                    string msg_Address = mContact.PhysicalAddresses.HomeAddress.Address;
                    if (!string.IsNullOrEmpty(msg_Address))
                    {
                        // With Address "1 Main" and Street "2 High", the home Street ends as "2
                        // High". With only Address set, it stays "1 Main".
                        homeAddress.Street = msg_Address;
                    }
                    string msg_City = mContact.PhysicalAddresses.HomeAddress.City;
                    if (!string.IsNullOrEmpty(msg_City))
                    {
                        homeAddress.City = msg_City;
                    }
                    string msg_Country = mContact.PhysicalAddresses.HomeAddress.Country;
                    if (!string.IsNullOrEmpty(msg_Country))
                    {
                        homeAddress.CountryOrRegion = msg_Country;
                    }
                    string msg_CountryCode = mContact.PhysicalAddresses.HomeAddress.CountryCode;
                    if (!string.IsNullOrEmpty(msg_CountryCode))
                    {
                        homeAddress.CountryOrRegion = homeAddress.CountryOrRegion + msg_CountryCode;
                    }
                    string msg_PostalCode = mContact.PhysicalAddresses.HomeAddress.PostalCode;
                    if (!string.IsNullOrEmpty(msg_PostalCode))
                    {
                        homeAddress.PostalCode = msg_PostalCode;
                    }
                    string msg_PostOfficeBox = mContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                    if (!string.IsNullOrEmpty(msg_PostOfficeBox))
                    {
                    }
                    string msg_StateOrProvince = mContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(msg_StateOrProvince))
                    {
                        // State is filled from StateOrProvince, and the same order is used for the
                        // work and other addresses below.
                        homeAddress.State = msg_StateOrProvince;
                    }
                    string msg_Street = mContact.PhysicalAddresses.HomeAddress.Street;
                    if (!string.IsNullOrEmpty(msg_Street))
                    {
                        homeAddress.Street = msg_Street;
                    }


                    string msg_WAAddress = mContact.PhysicalAddresses.WorkAddress.Address;
                    if (!string.IsNullOrEmpty(msg_WAAddress))
                    {
                        // The work address in the source goes to the Business key of the contact.
                        businessAddress.Street = msg_WAAddress;
                    }
                    string msg_WACity = mContact.PhysicalAddresses.WorkAddress.City;
                    if (!string.IsNullOrEmpty(msg_WACity))
                    {
                        businessAddress.City = msg_WACity;
                    }
                    string msg_WACountry = mContact.PhysicalAddresses.WorkAddress.Country;
                    if (!string.IsNullOrEmpty(msg_WACountry))
                    {
                        businessAddress.CountryOrRegion = msg_WACountry;
                    }
                    string msg_WACountryCode = mContact.PhysicalAddresses.WorkAddress.CountryCode;
                    if (!string.IsNullOrEmpty(msg_WACountryCode))
                    {
                    }
                    string msg_WAPostalCode = mContact.PhysicalAddresses.WorkAddress.PostalCode;
                    if (!string.IsNullOrEmpty(msg_WAPostalCode))
                    {
                        businessAddress.PostalCode = msg_WAPostalCode;
                    }
                    string msg_WAPostOfficeBox = mContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                    if (!string.IsNullOrEmpty(msg_WAPostOfficeBox))
                    {
                    }
                    string msg_WAStateOrProvince = mContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(msg_WAStateOrProvince))
                    {
                        businessAddress.State = msg_WAStateOrProvince;
                    }
                    string msg_WAStreet = mContact.PhysicalAddresses.WorkAddress.Street;
                    if (!string.IsNullOrEmpty(msg_WAStreet))
                    {
                        businessAddress.Street = msg_WAStreet;
                    }


                    string msg_OAddress = mContact.PhysicalAddresses.OtherAddress.Address;
                    if (!string.IsNullOrEmpty(msg_OAddress))
                    {
                        otherAddress.Street = msg_OAddress;
                    }
                    string msg_OCity = mContact.PhysicalAddresses.OtherAddress.City;
                    if (!string.IsNullOrEmpty(msg_OCity))
                    {
                        otherAddress.City = msg_OCity;
                    }
                    string msg_OCountry = mContact.PhysicalAddresses.OtherAddress.Country;
                    if (!string.IsNullOrEmpty(msg_OCountry))
                    {
                        otherAddress.CountryOrRegion = msg_OCountry;
                    }
                    string msg_OCountryCode = mContact.PhysicalAddresses.OtherAddress.CountryCode;
                    if (!string.IsNullOrEmpty(msg_OCountryCode))
                    {
                    }
                    string msg_OPostalCode = mContact.PhysicalAddresses.OtherAddress.PostalCode;
                    if (!string.IsNullOrEmpty(msg_OPostalCode))
                    {
                        otherAddress.PostalCode = msg_OPostalCode;
                    }
                    string msg_OPostOfficeBox = mContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                    if (!string.IsNullOrEmpty(msg_OPostOfficeBox))
                    {
                    }
                    string msg_OStateOrProvince = mContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(msg_OStateOrProvince))
                    {
                        otherAddress.State = msg_OStateOrProvince;
                    }
                    string msg_OStreet = mContact.PhysicalAddresses.OtherAddress.Street;
                    if (!string.IsNullOrEmpty(msg_OStreet))
                    {
                        otherAddress.Street = msg_OStreet;
                    }
                    // The three addresses are attached only here, so an exception anywhere earlier
                    // in this block drops all of them.
                    newContact1.PhysicalAddresses[PhysicalAddressKey.Home] = homeAddress;
                    // Each key is assigned once, so repeated imports into new Contacts never carry
                    // over entries from one another.
                    newContact1.PhysicalAddresses[PhysicalAddressKey.Business] = businessAddress;
                    newContact1.PhysicalAddresses[PhysicalAddressKey.Other] = otherAddress;

                }
                catch
                {
                }
                try
                {
                    // Each flag records whether its slot got any value. For example, if Email2 has
                    // only an address, v2 becomes true, er2.Address is set, and the entry is
                    // stored with no Name.
                    bool v1 = false;
                    string msg_Email1DisplayName = mContact.ElectronicAddresses.Email1.DisplayName;
                    if (!string.IsNullOrEmpty(msg_Email1DisplayName))
                    {
                        er1.Name = msg_Email1DisplayName;
                        v1 = true;
                    }
                    string msg_Email1EmailAddress = mContact.ElectronicAddresses.Email1.EmailAddress;
                    if (!string.IsNullOrEmpty(msg_Email1EmailAddress))
                    {
                        er1.Address = msg_Email1EmailAddress;
                        v1 = true;
                    }

                    bool v2 = false;
                    string msg_Email2DisplayName = mContact.ElectronicAddresses.Email2.DisplayName;
                    if (!string.IsNullOrEmpty(msg_Email2DisplayName))
                    {
                        er2.Name = msg_Email2DisplayName;
                        v2 = true;
                    }
                    string msg_Email2EmailAddress = mContact.ElectronicAddresses.Email2.EmailAddress;
                    if (!string.IsNullOrEmpty(msg_Email2EmailAddress))
                    {
                        er2.Address = msg_Email2EmailAddress;
                        v2 = true;
                    }

                    bool v3 = false;
                    string msg_Email3DisplayName = mContact.ElectronicAddresses.Email3.DisplayName;
                    if (!string.IsNullOrEmpty(msg_Email3DisplayName))
                    {
                        er3.Name = msg_Email3DisplayName;
                        v3 = true;
                    }
                    string msg_Email3EmailAddress = mContact.ElectronicAddresses.Email3.EmailAddress;
                    if (!string.IsNullOrEmpty(msg_Email3EmailAddress))
                    {
                        er3.Address = msg_Email3EmailAddress;
                        v3 = true;
                    }
                    // An entry is stored only with an address; a display name alone is dropped.
                    if (v1 == true && er1.Address != null)
                    {
                        newContact1.EmailAddresses[EmailAddressKey.EmailAddress1] = er1;
                    }
                    if (v2 == true && er2.Address != null)
                    {
                        newContact1.EmailAddresses[EmailAddressKey.EmailAddress2] = er2;
                    }
                    if (v3 == true && er3.Address != null)
                    {
                        newContact1.EmailAddresses[EmailAddressKey.EmailAddress3] = er3;
                    }
                }
                catch
                {
                }
                try
                {
                    // Each phone key is written only when the source number is non-empty, so at
                    // most one value lands in each key.
                    string msg_AssistantTelephoneNumber = mContact.Telephones.AssistantTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_AssistantTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.AssistantPhone] = msg_AssistantTelephoneNumber;
                    }
                    string msg_Business2TelephoneNumber = mContact.Telephones.Business2TelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_Business2TelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = msg_Business2TelephoneNumber;
                    }
                    string msg_BusinessTelephoneNumber = mContact.Telephones.BusinessTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_BusinessTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.BusinessPhone] = msg_BusinessTelephoneNumber;
                    }
                    string msg_CallbackTelephoneNumber = mContact.Telephones.CallbackTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_CallbackTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.Callback] = msg_CallbackTelephoneNumber;
                    }


                    // The fax numbers are read from ElectronicAddresses rather than Telephones,
                    // yet they land in the same PhoneNumbers dictionary as the other numbers.
                    string msg_HomeFaxNumber = mContact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (!string.IsNullOrEmpty(msg_HomeFaxNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.HomeFax] = msg_HomeFaxNumber;
                    }
                    string msg_BusinessFaxNumber = mContact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (!string.IsNullOrEmpty(msg_BusinessFaxNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.BusinessFax] = msg_BusinessFaxNumber;
                    }


                    string msg_CarTelephoneNumber = mContact.Telephones.CarTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_CarTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.CarPhone] = msg_CarTelephoneNumber;
                    }
                    string msg_CompanyMainTelephoneNumber = mContact.Telephones.CompanyMainTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_CompanyMainTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = msg_CompanyMainTelephoneNumber;
                    }
                    string msg_Home2TelephoneNumber = mContact.Telephones.Home2TelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_Home2TelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.HomePhone2] = msg_Home2TelephoneNumber;
                    }
                    string msg_HomeTelephoneNumber = mContact.Telephones.HomeTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_HomeTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.HomePhone] = msg_HomeTelephoneNumber;
                    }
                    string msg_IsdnNumber = mContact.Telephones.IsdnNumber;
                    if (!string.IsNullOrEmpty(msg_IsdnNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.Isdn] = msg_IsdnNumber;
                    }
                    string msg_MobileTelephoneNumber = mContact.Telephones.MobileTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_MobileTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.MobilePhone] = msg_MobileTelephoneNumber;
                    }
                    string msg_OtherTelephoneNumber = mContact.Telephones.OtherTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_OtherTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.OtherTelephone] = msg_OtherTelephoneNumber;
                    }
                    string msg_PagerTelephoneNumber = mContact.Telephones.PagerTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_PagerTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.Pager] = msg_PagerTelephoneNumber;
                    }
                    string msg_PrimaryTelephoneNumber = mContact.Telephones.PrimaryTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_PrimaryTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = msg_PrimaryTelephoneNumber;
                    }
                    string msg_RadioTelephoneNumber = mContact.Telephones.RadioTelephoneNumber;
                    if (!string.IsNullOrEmpty(msg_RadioTelephoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.RadioPhone] = msg_RadioTelephoneNumber;
                    }

                    string msg_Telex = mContact.Telephones.TelexNumber;
                    if (!string.IsNullOrEmpty(msg_Telex))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.Telex] = msg_Telex;
                    }
                    string msg_TtyTddPhoneNumber = mContact.Telephones.TtyTddPhoneNumber;
                    if (!string.IsNullOrEmpty(msg_TtyTddPhoneNumber))
                    {
                        newContact1.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = msg_TtyTddPhoneNumber;
                    }
                    // Initials, nickname and body share the phone numbers' try, so an exception
                    // from any phone getter above also drops these three fields.
                    string msg_Initials = mContact.NameInfo.Initials;
                    if (!string.IsNullOrEmpty(msg_Initials))
                    {
                        newContact1.Initials = msg_Initials;
                    }
                    string msg_Nickname = mContact.NameInfo.Nickname;
                    if (!string.IsNullOrEmpty(msg_Nickname))
                    {
                        newContact1.NickName = msg_Nickname;
                    }
                    // The body is set as plain text from the string, and an empty body leaves the
                    // Contact's body unset.
                    string contact_body = mContact.Body;
                    if (!string.IsNullOrEmpty(contact_body))
                    {
                        newContact1.Body = contact_body;
                    }
                }
                catch
                {
                }
                try
                {
                    // This is the only server call in the method. If it fails, every field set
                    // above is lost, and nothing is stored.
                    newContact1.Save(folder);
                }
                catch (Exception ex)
                {
                    // Save failures go to the console as well as into the returned text.
                    Console.WriteLine(ex.Message);
                    return "Error -- " + ex.Message;
                }

            }
            catch (System.Exception ex)
            {
                // The outer catch covers failures outside the inner tries, such as the Contact
                // construction or the NameInfo read above.
                Console.WriteLine(ex.Message);
                return "Error -- " + ex.Message;
            }
            // Reaching here means Save succeeded, even if some field groups were skipped by their
            // own catches.
            return "";
        }
    }
}
